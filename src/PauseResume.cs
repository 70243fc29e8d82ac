using UnityEngine;

/// <summary>
/// In-level pause button. Pausing stops scaled time, so the countdown and the birds freeze; BirdAI
/// hides the timer while isPause is set.
/// </summary>
public class PauseResume : MonoBehaviour 
{
	public bool isPause;

	public GUIStyle pauseStyle;
	public Rect pauseR;
	public GUIStyle resumeStyle;
	public Rect resumeR;

	private float native_Width = (1280.0f); 
	private float native_Height = (800.0f); 

	void Start()
	{
		isPause = false;
		Time.timeScale = 1;
	}

	void OnGUI()
	{
		// Same 1280x800 scaling as the other level screens.
		float rx = Screen.width / native_Width;
		float ry = Screen.height / native_Height;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx, ry, 1));

		if(isPause == false)
		{
			if(GUI.Button(pauseR,  string.Empty, pauseStyle))
			{
				isPause = true;
				Time.timeScale = 0;
			}
		}
		else
		{
			if(GUI.Button(resumeR,  string.Empty, resumeStyle))
			{
				isPause = false;
				Time.timeScale = 1;
			}
		}
	}
}
