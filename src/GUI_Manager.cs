/*
 * Draws a radar texture in the screen's top-right 256-pixel square, rotated by the yaw of the
 * Player-tagged object.
 */
using UnityEngine;





	public class GUI_Manager : MonoBehaviour {
     
     	//GUI VARIABLES//
	
		
	public Texture2D circleRadar;
	public Rect circleRadarR;
	public Rect abc;
	public float rotAngle;
	private Vector2 pivotPoint;
	 private float native_Width = 1280f;
	 private float native_Height = 800f;
	void Start () {
	} 
	 
	 
	 
	void Update () {

	   rotAngle = GameObject.FindGameObjectWithTag("Player").transform.eulerAngles.y;	
		
	}

	 void OnGUI () {

	 // Centre of that square, 128 pixels from the right and top edges.
	 pivotPoint = new Vector2(Screen.width - 128, 128);

     // Must precede the draw, since it changes GUI.matrix for later GUI calls.
     GUIUtility.RotateAroundPivot(rotAngle,pivotPoint);
     GUI.DrawTexture(new Rect(Screen.width - 256 , 0, 256, 256), circleRadar);
    }

 }
