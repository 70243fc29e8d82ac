using UnityEngine;

/// <summary>
/// Script of the Loading scene, where the game starts and where "Main menu" goes: clears the saved
/// level-panel flags, so Level0 opens on its main buttons, and loads Level0.
/// </summary>
public class Loading : MonoBehaviour 
{
	void Start()
	{
		PlayerPrefs.SetInt("EagleLevelPanel", 0);
		PlayerPrefs.SetInt("OwlLevelPanel", 0);
		PlayerPrefs.SetInt("CrowLevelPanel", 0);
		Application.LoadLevel("Level0");
	}
}
