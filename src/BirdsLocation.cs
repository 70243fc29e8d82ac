/*
 * Draws a bird marker texture on the GUI from a 1280x800 layout, placing it from the first object
 * tagged BodyMain on certain levels.
 */
using UnityEngine;

public class BirdsLocation : MonoBehaviour
{

   public GameObject[] birds;
   public Vector2[] birdsPositions;
	public Texture2D birdSymbolText;
	public Rect bird1;
	public Rect bird2;
	public Rect bird3;
	public Rect bird4;
	public Rect bird5;
	public Rect bird6;
	public Rect bird7;
	public Rect bird9;
	private float native_Width = 1280f;
	private float native_Height = 800f;    

	void Start()
	{


	}



	void Update()
	{
		// Re-queried every frame, so the marker follows birds that appear or are removed.
		birds = GameObject.FindGameObjectsWithTag ("BodyMain");
		birdsPositions = new Vector2[birds.Length];
	}

	void OnGUI(){
	
		// Scale factors stretch the 1280x800 layout to the screen; at 2560x1600 both are 2.
		float rx = Screen.width / native_Width;
		float ry = Screen.height / native_Height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1.0f));





		// On these levels the marker follows birds[0] while a bird is left.
		if ((Application.loadedLevel == 2 || Application.loadedLevel == 7 || Application.loadedLevel == 12 || Application.loadedLevel == 17) && birds.Length > 0) {

			// World x divided by 17 and z by 30 become layout coordinates; x=170 gives 10.
			bird1.x = (birds [0].transform.position.x/17);
			bird1.y = (birds [0].transform.position.z/30);
			GUI.DrawTexture(bird1, birdSymbolText);
		}




	}

}
