using UnityEngine;

public class SetShield : MonoBehaviour {
	public string localOrVisiting;
	// Use this for initialization
	void Start () {
		// The PlayerPrefs key is the inspector value. A missing sprite loads as null and leaves
		// the renderer blank.
		string teamName = PlayerPrefs.GetString (localOrVisiting);
		Sprite shieldTexture = Resources.Load<Sprite>("Textures/Shield_" + teamName);
		// The cast throws unless the Renderer is a SpriteRenderer.
		SpriteRenderer renderer = (SpriteRenderer)GetComponent<Renderer>();
		renderer.sprite = shieldTexture;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
