/*
 * Shows the end-of-level overlay once the BirdAI on the object tagged SpawnPoints reports game
 * over or level completed. In either state it disables player movement and the gun, shows one ad,
 * and draws restart and main menu buttons, plus a next-level button on completion. adOnlyOnce is
 * the guard shared by both branches: it is 1 until an ad is shown, then 2 for the rest of the
 * scene.
 */
using UnityEngine;

public class ShowGameOverLevelCompleted : MonoBehaviour 
{
	public Texture2D gameOverText;
	public Texture2D levelCompleted;
	public Rect gameOverR;

	public GUIStyle restartStyle;
	public Rect restartR;

	public GUIStyle mainMenu;
	public Rect mainMenuR;
	public Rect mainMenuR1;

	public GUIStyle nextLevelStyle;
	public Rect nextLevel;
	
	private float native_Width = (1280.0f); 
	private float native_Height = (800.0f); 

	/// <summary>
	/// Only the value 1 allows an ad, and either branch sets it to 2 right after showing one.
	/// </summary>
	public int adOnlyOnce;

	void Start()
	{
		adOnlyOnce = 1;
	}
	
	void Update()
	{
		
	}
	
	void OnGUI()
	{
		
		float rx = Screen.width / native_Width;
		float ry = Screen.height / native_Height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		// The tagged object and its BirdAI are looked up again on every OnGUI call, so they must
		// exist in the scene.
		if(GameObject.FindGameObjectWithTag("SpawnPoints").GetComponent<BirdAI>().isGameOver == true)
		{
			// Disabled on every pass while the overlay is up, so input can no longer move the
			// player or fire the gun.
			GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			GameObject.Find("M24_Gun").GetComponent<Gun>().enabled = false;
			
			if(adOnlyOnce == 1)
			{
				// Game over tries a Heyzap video, then a Heyzap interstitial, then Unity Ads.
				// Failing those, it shows a StartApp ad and loads another one.
				if(Heyzap.HZVideoAd.IsAvailable())
				{
					Heyzap.HZVideoAd.Show ();
				}
				else if(Heyzap.HZInterstitialAd.IsAvailable())
				{
					Heyzap.HZInterstitialAd.Show();
				}
				else if (UnityEngine.Advertisements.Advertisement.IsReady())
				{
					UnityEngine.Advertisements.Advertisement.Show();
				}
				else
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
				}
				
				adOnlyOnce = 2;
			}
			
			GUI.DrawTexture(gameOverR, gameOverText);
			
			if(GUI.Button(restartR,  string.Empty, restartStyle))
			{
				// Restart reloads the current build index.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(mainMenuR1,  string.Empty, mainMenu))
			{
				Application.LoadLevel("Loading");
			}
		}
		
		if(GameObject.FindGameObjectWithTag("SpawnPoints").GetComponent<BirdAI>().isLevelCompleted == true)
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().enabled = false;
			GameObject.Find("M24_Gun").GetComponent<Gun>().enabled = false;

			if(adOnlyOnce == 1)
			{
				// Level completed tries Unity Ads first, then the two Heyzap formats, then
				// StartApp.
				if (UnityEngine.Advertisements.Advertisement.IsReady())
				{
					UnityEngine.Advertisements.Advertisement.Show();
				}
				else if(Heyzap.HZVideoAd.IsAvailable())
				{
					Heyzap.HZVideoAd.Show ();
				}
				else if(Heyzap.HZInterstitialAd.IsAvailable())
				{
					Heyzap.HZInterstitialAd.Show();
				}
				else
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
				}
				
				adOnlyOnce = 2;
			}
			
			GUI.DrawTexture(gameOverR, levelCompleted);
			
			if(GUI.Button(restartR,  string.Empty, restartStyle))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			
			// Completion uses mainMenuR and game over uses mainMenuR1, and both load the Loading
			// scene.
			if(GUI.Button(mainMenuR,  string.Empty, mainMenu))
			{
				Application.LoadLevel("Loading");
			}

			if(GUI.Button(nextLevel,  string.Empty, nextLevelStyle))
			{
				// Returns to the Level0 menu scene, where an eagle, owl or crow panel reopens from
				// its stored key.
				Application.LoadLevel("Level0");
			}
		}

	}
}
