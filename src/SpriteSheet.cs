using UnityEngine;



/// Attatch this to the things you want to animate, like characters etc.

public class SpriteSheet : MonoBehaviour



{
	public int _uvTieX = 1;//Here you can place the number of columns of your sheet.

	public int _uvTieY = 1;//Here you can place the number of rows of your sheet.

	public int _fps = 10;//Here you can set a good default for your animation.



	private Vector2 _size;

	private Renderer _myRenderer;

	private int _lastIndex = -1;





	private void Start()



	{


		// Columns and rows must be at least 1. A zero divides by zero here and in Update.
		_size = new Vector2(1f/_uvTieX, 1f/_uvTieY);



		//You can store the renderer like this, and if there is none, the script will disable itself.

		_myRenderer = GetComponent<Renderer>();

		if(_myRenderer == null)
		{

			enabled = false;



		}

	}





	private void Update()



	{



		// With 4x2 cells at 10 fps, 1.35 s gives 13 % 8 = frame 5, which is u = 1, v = 1.
		int index = (int)(Time.timeSinceLevelLoad * _fps) % (_uvTieX * _uvTieY);

		//If you need your sprite to stop at the end of the animation, simply use a if statement here, and don't call the rest of the code.



		if(index!= _lastIndex)
		{



			int u = index % _uvTieX;

			int v = index / _uvTieX;



			// Rows count from the top because UV origin is bottom-left. With 2 rows, row 1 gives y
			// = 1 - 0.5 - 0.5 = 0.
			Vector2 offset = new Vector2(u * _size.x, 1f - _size.y - v * _size.y);




			//This is what does the actual animation on your renderer.

			_myRenderer.material.SetTextureOffset("_MainTex", offset);

			_myRenderer.material.SetTextureScale("_MainTex", _size);
			
			// The material is only touched when the frame changes.
			_lastIndex = index;




		}



	}



}
