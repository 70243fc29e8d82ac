/*
 * Gives a level scene an Escape-triggered prompt. Update raises the flag, OnGUI draws the prompt
 * in 1280x800 design space, Yes loads the Level0 menu scene and No hides the prompt.
 */
using UnityEngine;

public class LevelExit : MonoBehaviour 
{
	private float native_Width = (1280.0f); 
	private float native_Height = (800.0f); 
	public bool isShowQuit;

	public Texture2D quitText;
	public Rect quitR;
	public GUIStyle yesStyle;
	public Rect yesR;
	public GUIStyle noStyle;
	public Rect noR;

	public GUIStyle game1;
	public Rect game1R;
	public GUIStyle game2;
	public Rect game2R;

	void Start()
	{
		isShowQuit = false;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isShowQuit = true;
		}
	}

	/// <summary>
	/// Uses the same scaling as the menu scene, so the Rects share one design space.
	/// </summary>
	void OnGUI()
	{
		
		float rx = Screen.width / native_Width;
		float ry = Screen.height / native_Height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		if(isShowQuit)
		{
			GUI.DrawTexture(quitR, quitText);
			
			if(GUI.Button(yesR,  string.Empty, yesStyle))
			{
				Application.LoadLevel ("Level0");
			}
			
			if(GUI.Button(noR,  string.Empty, noStyle))
			{
				isShowQuit = false;
			}
		}
	}
}
