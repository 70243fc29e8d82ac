/*
 * Drives the main menu scene through immediate-mode GUI. It shows a play sign board with sound,
 * more-games and help buttons, a bird picker, one level panel per bird, a help panel and a quit
 * prompt. Update reads the sound setting and the Escape key. OnGUI redraws every panel whose flag
 * is set, in a fixed order, and a click only flips a flag or a PlayerPrefs key that the next pass
 * reads. Bird and level buttons unlock from PlayerPrefs keys named after a bird and a level
 * number, which this class only reads. The eagle, owl and crow panels also keep an open flag in
 * PlayerPrefs, so they reopen when this scene is loaded again.
 */
using UnityEngine;

public class Level0 : MonoBehaviour 
{

	/// <summary>
	/// Each GUIStyle pairs with the Rect after it. The style supplies the button image, and every
	/// Rect is in the 1280x800 design space that OnGUI scales to the screen.
	/// </summary>
	public GUIStyle playStyle;
	public Rect playR;
	public GUIStyle soundStyle;
	public Rect soundR;
	public GUIStyle soundNoStyle;
	public Rect soundNoR;
	public GUIStyle moreGamesStyle;
	public Rect moreGamesR;
	public GUIStyle exitStyle;
	public Rect exitR;
	public Texture2D backgroundStyle;
	public Rect backgroundR;
	public Texture2D playSignBoardStyle;
	public Rect playSignBoardR;

	/// <summary>
	/// Bird picker buttons, drawn only while isShowBirdsButtons is set and no level panel is open.
	/// </summary>
	public GUIStyle crowStyle;
	public Rect crowR;
	public GUIStyle eagleStyle;
	public Rect eagleR;
	public GUIStyle owlStyle;
	public Rect owlR;
	public GUIStyle sparrowStyle;
	public Rect sparrowR;


	/// <summary>
	/// Five level buttons per bird. Button 1 is always clickable, and button N is clickable only
	/// once the stored key for level N-1 of that bird equals 1.
	/// </summary>
	public GUIStyle crowLevelStyle1;
	public Rect crowLevelR1;
	public GUIStyle crowLevelStyle2;
	public Rect crowLevelR2;
	public GUIStyle crowLevelStyle3;
	public Rect crowLevelR3;
	public GUIStyle crowLevelStyle4;
	public Rect crowLevelR4;
	public GUIStyle crowLevelStyle5;
	public Rect crowLevelR5;

	public GUIStyle eagleLevelStyle1;
	public Rect eagleLevelR1;
	public GUIStyle eagleLevelStyle2;
	public Rect eagleLevelR2;
	public GUIStyle eagleLevelStyle3;
	public Rect eagleLevelR3;
	public GUIStyle eagleLevelStyle4;
	public Rect eagleLevelR4;
	public GUIStyle eagleLevelStyle5;
	public Rect eagleLevelR5;

	public GUIStyle owlLevelStyle1;
	public Rect owlLevelR1;
	public GUIStyle owlLevelStyle2;
	public Rect owlLevelR2;
	public GUIStyle owlLevelStyle3;
	public Rect owlLevelR3;
	public GUIStyle owlLevelStyle4;
	public Rect owlLevelR4;
	public GUIStyle owlLevelStyle5;
	public Rect owlLevelR5;

	public GUIStyle sparrowLevelStyle1;
	public Rect sparrowLevelR1;
	public GUIStyle sparrowLevelStyle2;
	public Rect sparrowLevelR2;
	public GUIStyle sparrowLevelStyle3;
	public Rect sparrowLevelR3;
	public GUIStyle sparrowLevelStyle4;
	public Rect sparrowLevelR4;
	public GUIStyle sparrowLevelStyle5;
	public Rect sparrowLevelR5;

	/// <summary>
	/// Panel flags read by OnGUI on each pass. Start sets them all false, so the scene opens on the
	/// main menu unless a stored panel key says otherwise.
	/// </summary>
	public bool isShowBirdsButtons;
	public bool isShowEachBirdLevel;

	public bool isShowCrowLevels;
	public bool isShowEagleLevels;
	public bool isShowOwlLevels;
	public bool isShowSparrowLevels;

	/// <summary>
	/// isShowHelp draws the help panel, and isShowMainButtons only hides the main menu while help
	/// is open. Both are set and cleared together.
	/// </summary>
	public bool isShowHelp;
	public bool isShowMainButtons;

	public Texture2D selectBirdTexture;
	public Texture2D selectLevelTexture;
	public Rect selectBirdR;
	
	public GUIStyle crossStyle;
	public Rect crossR;
	
	/// <summary>
	/// One lock image is shared by all bird panels, placed by lock2R to lock5R over level buttons 2
	/// to 5.
	/// </summary>
	public Texture2D lockTexture;
	public Rect lock2R, lock3R, lock4R, lock5R;
	
	/// <summary>
	/// Overlay drawn on locked birds in the picker: BirdLock2 on the owl, BirdLock3 on the crow and
	/// BirdLock4 on the sparrow.
	/// </summary>
	public Texture2D birdLockingText;
	public Rect BirdLock2, BirdLock3, BirdLock4;
	
	public Texture2D helpText;
	public Rect helpR1, helpR2, helpR3, helpR4;
	public GUIStyle helpStyle;

	/// <summary>
	/// Design resolution. OnGUI divides the screen size by these values to get the GUI scale.
	/// </summary>
	private float native_Width = (1280.0f); 
	private float native_Height = (800.0f); 
	/// <summary>
	/// Mirror of the stored Sound key, refreshed every frame in Update.
	/// </summary>
	public bool isSound;
	public bool isShowQuit;
	private bool adBool;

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

	
	/// <summary>
	/// Clears every panel flag so a fresh scene load starts on the main menu. The stored panel keys
	/// are not touched here, so they can still open a panel.
	/// </summary>
	void Start()
	{
		adBool = true;

		isShowQuit = false;
		
		isShowBirdsButtons = false;
		isShowEachBirdLevel = false;
		
		isShowCrowLevels = false;	
		isShowEagleLevels = false;
		isShowOwlLevels = false;		
		isShowSparrowLevels = false;

		isShowHelp = false;
		isShowMainButtons = false;
	}
	
	void Update()
	{
		// Only the value 1 counts as sound on. A missing key reads as 0, which means off.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			isSound = true;
		}
		else
		{
			isSound = false;
		}

		// Escape opens the quit prompt over whatever is showing. Only the prompt's No button
		// closes it again.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isShowQuit = true;
		}
	}
	
	/// <summary>
	/// Shows an interstitial through the shared ads singleton. Every eagle, owl and crow level
	/// button calls this just before loading its scene.
	/// </summary>
	void LevelSelectAdmob()
	{
		AdsManager.Instance.ShowInterstitial();
		adBool = false;
	}	
	
	void OnGUI()
	{				
		// Scale factors from design space to screen. A 1920x1080 screen gives rx = 1.5 and ry =
		// 1.35, so a Rect at x = 100 is drawn at 150 px. X and Y scale separately, so the layout
		// stretches to the screen's aspect ratio.
		float rx = Screen.width / native_Width;
		float ry = Screen.height / native_Height;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx, ry, 1)); 
		
		// The level panel branches draw their own background, so this shared one is drawn only
		// when no stored panel key is set.
		if(PlayerPrefs.GetInt("CrowLevelPanel") == 0 && PlayerPrefs.GetInt("OwlLevelPanel") == 0 && 	PlayerPrefs.GetInt("EagleLevelPanel") == 0)
		{		
			GUI.DrawTexture(backgroundR, backgroundStyle);
		}	

		// The main menu shows only when the quit prompt, picker, every level panel and the help
		// state are all closed.
		if(!isShowQuit && !isShowBirdsButtons && !isShowCrowLevels && !isShowEagleLevels && !isShowOwlLevels && !isShowSparrowLevels && 
		PlayerPrefs.GetInt("CrowLevelPanel") == 0 && PlayerPrefs.GetInt("OwlLevelPanel") == 0 && PlayerPrefs.GetInt("EagleLevelPanel") == 0 && !isShowMainButtons)
		{
			GUI.DrawTexture(playSignBoardR, playSignBoardStyle);		
			
			// Buttons carry no text, so the style's image is the whole button. The if-body runs on
			// the pass where GUI.Button reports the click.
			if(GUI.Button(playR,  string.Empty, playStyle))
			{				
				isShowBirdsButtons = true;
			}
			
			// The button drawn is the one for the opposite state. With sound on, the soundNo
			// button shows and writes 0 to turn sound off.
			if(isSound == true)
			{
				if(GUI.Button(soundNoR,  string.Empty, soundNoStyle))
				{
					isSound = false;
					PlayerPrefs.SetInt("Sound", 0);
				}
			}
			else if(isSound == false)
			{
				if(GUI.Button(soundR,  string.Empty, soundStyle))
				{
					isSound = true;
					PlayerPrefs.SetInt("Sound", 1);
				}
			}
			
			// Opens an external store page in the browser.
			if(GUI.Button(moreGamesR,  string.Empty, moreGamesStyle))
			{
				
				Application.OpenURL("https://play.google.com/store/apps/developer?id=EvraRia&hl=en");
			}
			
			// This button opens the help panel. Setting isShowMainButtons hides the main menu
			// until help is closed.
			if(GUI.Button(exitR,  string.Empty, exitStyle))
			{
				isShowHelp = true;
				isShowMainButtons = true;
			}
		}
		
		// Bird picker. Each bird after the eagle unlocks once level 1 of the previous bird is
		// cleared: owl needs EagleLevel1, crow needs OwlLevel1, sparrow needs CrowLevel1.
		if(isShowBirdsButtons && !isShowCrowLevels  && !isShowEagleLevels && !isShowOwlLevels && !isShowSparrowLevels && PlayerPrefs.GetInt("CrowLevelPanel") == 0 && PlayerPrefs.GetInt("OwlLevelPanel") == 0 && 	PlayerPrefs.GetInt("EagleLevelPanel") == 0)
		{
			GUI.DrawTexture(selectBirdR, selectBirdTexture);
			
			// The eagle is always selectable. Its flag takes effect later in this same pass,
			// because the eagle panel branch comes after the picker.
			if(GUI.Button(eagleR,  string.Empty, eagleStyle))
			{
				isShowEagleLevels = true;
			}
			
			if(PlayerPrefs.GetInt("EagleLevel1") == 1)
			{				
				if(GUI.Button(owlR,  string.Empty, owlStyle))
				{
					isShowOwlLevels = true;
				}
			}
			else
			{
				// A locked bird is still drawn as a button so its art shows, but the click result
				// is dropped and the lock overlay is drawn on top.
				GUI.Button(owlR,  string.Empty, owlStyle);
				GUI.DrawTexture(BirdLock2, birdLockingText);
			}
			
			if(PlayerPrefs.GetInt("OwlLevel1") == 1)
			{				
				if(GUI.Button(crowR,  string.Empty, crowStyle))
				{
					// Only the crow writes its panel key here. The eagle and owl keys are written
					// when their panel branch first runs.
					PlayerPrefs.SetInt("CrowLevelPanel", 1);
					isShowCrowLevels = true;
				}
			}
			else
			{
				GUI.Button(crowR,  string.Empty, crowStyle);
				GUI.DrawTexture(BirdLock3, birdLockingText);
			}
			
			if(PlayerPrefs.GetInt("CrowLevel1") == 1)
			{				
				if(GUI.Button(sparrowR,  string.Empty, sparrowStyle))
				{
					isShowSparrowLevels = true;
				}
			}
			else
			{
				GUI.Button(sparrowR,  string.Empty, sparrowStyle);
				GUI.DrawTexture(BirdLock4, birdLockingText);
			}
			
			// Closes the picker and returns to the main menu.
			if(GUI.Button(crossR,  string.Empty, crossStyle))
			{
				isShowBirdsButtons = false;
			}
		}		
		
		// Opens on either the flag or the stored key. Because the key stays 1 while a level plays,
		// returning to this scene shows the eagle panel again without going through the picker.
		if(isShowEagleLevels || PlayerPrefs.GetInt("EagleLevelPanel") == 1)
		{			
			// Rewritten on every pass. It stays 1 across scene loads until the close button sets
			// it back to 0.
			PlayerPrefs.SetInt("EagleLevelPanel", 1);
			GUI.DrawTexture(backgroundR, backgroundStyle);
			GUI.DrawTexture(selectBirdR, selectLevelTexture);
			
			
			// Level 1 has no lock. The ad call and LoadLevel both run on the same click, ad first.
			if(GUI.Button(eagleLevelR1,  string.Empty, eagleLevelStyle1))
			{				
				LevelSelectAdmob();
				Application.LoadLevel("EagleLevel1");
			}
			
			// Level N+1 unlocks when EagleLevelN is 1. For example, with EagleLevel1 = 1 and
			// EagleLevel2 = 0, levels 1 and 2 are playable and 3 to 5 show locks.
			if(PlayerPrefs.GetInt("EagleLevel1") == 1)
			{				
				if(GUI.Button(eagleLevelR2,  string.Empty, eagleLevelStyle2))
				{
					LevelSelectAdmob();
					Application.LoadLevel("EagleLevel2");
				}
			}
			else
			{
				GUI.Button(eagleLevelR2,  string.Empty, eagleLevelStyle2);
				GUI.DrawTexture(lock2R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("EagleLevel2") == 1)
			{				
				if(GUI.Button(eagleLevelR3,  string.Empty, eagleLevelStyle3))
				{
					LevelSelectAdmob();
					Application.LoadLevel("EagleLevel3");
				}
			}
			else
			{
				GUI.Button(eagleLevelR3,  string.Empty, eagleLevelStyle3);
				GUI.DrawTexture(lock3R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("EagleLevel3") == 1)
			{				
				if(GUI.Button(eagleLevelR4,  string.Empty, eagleLevelStyle4))
				{
					LevelSelectAdmob();
					Application.LoadLevel("EagleLevel4");
				}
			}
			else
			{
				GUI.Button(eagleLevelR4,  string.Empty, eagleLevelStyle4);
				GUI.DrawTexture(lock4R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("EagleLevel4") == 1)
			{				
				if(GUI.Button(eagleLevelR5,  string.Empty, eagleLevelStyle5))
				{
					LevelSelectAdmob();
					Application.LoadLevel("EagleLevel5");
				}
			}
			else
			{
				GUI.Button(eagleLevelR5,  string.Empty, eagleLevelStyle5);
				GUI.DrawTexture(lock5R, lockTexture);
			}
			
			// Close calls ShowStartApp on the ads singleton, then clears both the flag and the
			// stored key so the panel stays shut on the next load.
			if(GUI.Button(crossR,  string.Empty, crossStyle))
			{
				AdsManager.Instance.ShowStartApp();
				isShowEagleLevels = false;
				PlayerPrefs.SetInt("EagleLevelPanel", 0);
			}
			
		}

		// Same layout, stored-key behaviour and unlock chain as the eagle panel, keyed on
		// OwlLevel1 to OwlLevel4.
		if(isShowOwlLevels || PlayerPrefs.GetInt("OwlLevelPanel") == 1)
		{
			PlayerPrefs.SetInt("OwlLevelPanel", 1);
			GUI.DrawTexture(backgroundR, backgroundStyle);
			GUI.DrawTexture(selectBirdR, selectLevelTexture);
			
			if(GUI.Button(owlLevelR1,  string.Empty, owlLevelStyle1))
			{
				LevelSelectAdmob();
				Application.LoadLevel("OwlLevel1");
			}
			
			if(PlayerPrefs.GetInt("OwlLevel1") == 1)
			{				
				if(GUI.Button(owlLevelR2,  string.Empty, owlLevelStyle2))
				{
					LevelSelectAdmob();
					Application.LoadLevel("OwlLevel2");
				}
			}
			else
			{
				GUI.Button(owlLevelR2,  string.Empty, owlLevelStyle2);
				GUI.DrawTexture(lock2R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("OwlLevel2") == 1)
			{				
				if(GUI.Button(owlLevelR3,  string.Empty, owlLevelStyle3))
				{
					LevelSelectAdmob();
					Application.LoadLevel("OwlLevel3");
				}
			}
			else
			{
				GUI.Button(owlLevelR3,  string.Empty, owlLevelStyle3);
				GUI.DrawTexture(lock3R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("OwlLevel3") == 1)
			{				
				if(GUI.Button(owlLevelR4,  string.Empty, owlLevelStyle4))
				{
					LevelSelectAdmob();
					Application.LoadLevel("OwlLevel4");
				}
			}
			else
			{
				GUI.Button(owlLevelR4,  string.Empty, owlLevelStyle4);
				GUI.DrawTexture(lock4R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("OwlLevel4") == 1)
			{				
				if(GUI.Button(owlLevelR5,  string.Empty, owlLevelStyle5))
				{
					LevelSelectAdmob();
					Application.LoadLevel("OwlLevel5");
				}
			}
			else
			{
				GUI.Button(owlLevelR5,  string.Empty, owlLevelStyle5);
				GUI.DrawTexture(lock5R, lockTexture);
			}
			
			if(GUI.Button(crossR,  string.Empty, crossStyle))
			{
				// Here the flag and key are cleared before the ad call, the reverse of the eagle
				// panel's order.
				isShowOwlLevels = false;
				PlayerPrefs.SetInt("OwlLevelPanel", 0);
				AdsManager.Instance.ShowStartApp();
			}
			
		}
		
		// Same pattern for the crow. Its key may already be 1 from the picker click.
		if(isShowCrowLevels || PlayerPrefs.GetInt("CrowLevelPanel") == 1)
		{
			PlayerPrefs.SetInt("CrowLevelPanel", 1);
			GUI.DrawTexture(backgroundR, backgroundStyle);
			GUI.DrawTexture(selectBirdR, selectLevelTexture);
			
			if(GUI.Button(crowLevelR1,  string.Empty, crowLevelStyle1))
			{
				LevelSelectAdmob();
				Application.LoadLevel("CrowLevel1");
			}
			
			if(PlayerPrefs.GetInt("CrowLevel1") == 1)
			{				
				if(GUI.Button(crowLevelR2,  string.Empty, crowLevelStyle2))
				{
					LevelSelectAdmob();
					Application.LoadLevel("CrowLevel2");
				}
			}
			else
			{
				GUI.Button(crowLevelR2,  string.Empty, crowLevelStyle2);
				GUI.DrawTexture(lock2R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("CrowLevel2") == 1)
			{				
				if(GUI.Button(crowLevelR3,  string.Empty, crowLevelStyle3))
				{
					LevelSelectAdmob();
					Application.LoadLevel("CrowLevel3");
				}
			}
			else
			{
				GUI.Button(crowLevelR3,  string.Empty, crowLevelStyle3);
				GUI.DrawTexture(lock3R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("CrowLevel3") == 1)
			{				
				if(GUI.Button(crowLevelR4,  string.Empty, crowLevelStyle4))
				{
					LevelSelectAdmob();
					Application.LoadLevel("CrowLevel4");
				}
			}
			else
			{
				GUI.Button(crowLevelR4,  string.Empty, crowLevelStyle4);
				GUI.DrawTexture(lock4R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("CrowLevel4") == 1)
			{				
				if(GUI.Button(crowLevelR5,  string.Empty, crowLevelStyle5))
				{
					LevelSelectAdmob();
					Application.LoadLevel("CrowLevel5");
				}
			}
			else
			{
				GUI.Button(crowLevelR5,  string.Empty, crowLevelStyle5);
				GUI.DrawTexture(lock5R, lockTexture);
			}
			
			if(GUI.Button(crossR,  string.Empty, crossStyle))
			{
				isShowCrowLevels = false;
				PlayerPrefs.SetInt("CrowLevelPanel", 0);
				AdsManager.Instance.ShowStartApp();
			}
			
		}
		
		
		
		// The sparrow panel has only the field flag and no stored key, so it does not reopen after
		// a scene load. Its buttons load levels without the interstitial call.
		if(isShowSparrowLevels)
		{
			GUI.DrawTexture(backgroundR, backgroundStyle);
			GUI.DrawTexture(selectBirdR, selectLevelTexture);
			
			if(GUI.Button(sparrowLevelR1,  string.Empty, sparrowLevelStyle1))
			{
				// Loads by build index rather than by name. Index 17 is SparrowLevel1.
				Application.LoadLevel(17); 
			}
			
			// Unlocks follow SparrowLevel1 to SparrowLevel4, which are only read here.
			if(PlayerPrefs.GetInt("SparrowLevel1") == 1)
			{				
				if(GUI.Button(sparrowLevelR2,  string.Empty, sparrowLevelStyle2))
				{
					Application.LoadLevel("SparrowLevel2");
				}
			}
			else
			{
				GUI.Button(sparrowLevelR2,  string.Empty, sparrowLevelStyle2);
				GUI.DrawTexture(lock2R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("SparrowLevel2") == 1)
			{				
				if(GUI.Button(sparrowLevelR3,  string.Empty, sparrowLevelStyle3))
				{
					Application.LoadLevel("SparrowLevel3");
				}
			}
			else
			{
				GUI.Button(sparrowLevelR3,  string.Empty, sparrowLevelStyle3);
				GUI.DrawTexture(lock3R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("SparrowLevel3") == 1)
			{				
				if(GUI.Button(sparrowLevelR4,  string.Empty, sparrowLevelStyle4))
				{
					Application.LoadLevel("SparrowLevel4");
				}
			}
			else
			{
				GUI.Button(sparrowLevelR4,  string.Empty, sparrowLevelStyle4);
				GUI.DrawTexture(lock4R, lockTexture);
			}
			
			if(PlayerPrefs.GetInt("SparrowLevel4") == 1)
			{				
				if(GUI.Button(sparrowLevelR5,  string.Empty, sparrowLevelStyle5))
				{
					Application.LoadLevel("SparrowLevel5");
				}
			}
			else
			{
				GUI.Button(sparrowLevelR5,  string.Empty, sparrowLevelStyle5);
				GUI.DrawTexture(lock5R, lockTexture);
			}
			
			// Close clears only the flag, and no ad is shown.
			if(GUI.Button(crossR,  string.Empty, crossStyle))
			{
				isShowSparrowLevels = false;
			}
			
		}
		
		// Help panel. The four labels are one paragraph split across lines to fit the panel.
		if(isShowHelp)
		{
			GUI.DrawTexture(selectBirdR, helpText);
			
			GUI.Label(helpR1,"Click on Play, which will show Select Bird Menu, Select a ",helpStyle);
			GUI.Label(helpR2,"Bird which you love most. Now You can Play Different Levels ",helpStyle);
			GUI.Label(helpR3,"of that Bird. Clear All levels of all birds. You can unlock all",helpStyle);
			GUI.Label(helpR4," levels of all birds",helpStyle);			
			
			// Closing help clears both flags, which brings the main menu back on the next pass.
			if(GUI.Button(crossR,  string.Empty, crossStyle))
			{
				isShowHelp = false;
				isShowMainButtons = false;
			}
		}

		// Drawn last, so the prompt lies over whichever panel is open.
		if(isShowQuit)
		{
			GUI.DrawTexture(quitR, quitText);
			
			// Yes ends the application. No hides the prompt and leaves whatever panel lies beneath
			// it.
			if(GUI.Button(yesR,  string.Empty, yesStyle))
			{
				Application.Quit();
			}
			
			if(GUI.Button(noR,  string.Empty, noStyle))
			{
				isShowQuit = false;
			}
		}
	}
}
