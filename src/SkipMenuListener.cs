using UnityEngine;

public class SkipMenuListener : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	void OnClick (){
		// Only the object named btnSkip reacts. Both branches just hide it.
		if (name.Equals ("btnSkip")) {//skip opening video
			if(GameConstants.isHalfTimeAnimationRunning){
				gameObject.SetActive(false);
			}
			else{
				gameObject.SetActive(false);
			}
		}
		

	}


}
