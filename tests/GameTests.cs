/*
 * Drives the whole game through text transcripts: Program.Start and Program.Run return what each
 * run produced, as lines such as "scene", "Button", "Label", "DrawTexture" and "log", and the
 * tests match against those lines. xUnit builds a new instance for each test, so the constructor
 * clears every ad flag and restarts the game before each one. The helpers read live scene objects
 * by name or tag. Go loads a scene and captures its first output. Win shoots every bird in the
 * current level and then waits for the level to end.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game, played through the example's scenes and commands as a user would.
public class GameTests
{
	/// <summary>
	/// Holds the transcript of the start-up run, so menu tests check it without running the game
	/// again.
	/// </summary>
	readonly string menu;

	/// <summary>
	/// Runs before each test: no ad is ready unless a test turns its flag back on, and
	/// Program.Start then returns the menu.
	/// </summary>
	public GameTests()
	{
		Heyzap.HZVideoAd.available = false;
		Heyzap.HZInterstitialAd.available = false;
		UnityEngine.Advertisements.Advertisement.available = false;
		GoogleMobileAds.Api.InterstitialAd.available = false;
		menu = Program.Start();
	}

	/// <summary>
	/// Looked up on every call because loading a scene replaces its objects, and a kept reference
	/// would point at the old level.
	/// </summary>
	static BirdAI Level { get { return GameObject.Find("SpawnPoints").GetComponent<BirdAI>(); } }

	static GameObject[] Birds { get { return GameObject.FindGameObjectsWithTag("BodyMain"); } }

	/// <summary>
	/// The empty command runs the freshly loaded scene once, so the returned text shows its first
	/// state, for example "Label 80" as the timer of EagleLevel2.
	/// </summary>
	static string Go(string scene)
	{
		Application.LoadLevel(scene);
		return Program.Run("");
	}

	/// <summary>
	/// Spawn points are numbered 1 to totalBirds, and each look-and-fire pair takes down one bird.
	/// The ten-second wait lets the falling birds land and be removed, and its output is where the
	/// end screen appears.
	/// </summary>
	static string Win()
	{
		for (int n = 1; n <= Level.totalBirds; n++)
		{
			Program.Run("look BirdSpawnPoint" + n);
			Program.Run("fire");
		}
		return Program.Run("wait 10");
	}

	static int Count(string text, string part)
	{
		// Regex.Escape makes the part a literal and matches do not overlap, so Count("Label 1
		// Label 2", "Label ") gives 2.
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	[Fact]
	public void StartGoesThroughLoadingToTheMainButtons()
	{
		Assert.StartsWith("scene Level0", menu);
		foreach (string button in new[] { "playStyle", "soundStyle", "moreGamesStyle", "exitStyle" })
		{
			Assert.Contains("Button " + button, menu);
		}
	}

	[Fact]
	public void SoundButtonFlipsAndMutesTheMusic()
	{
		AudioSource music = GameObject.Find("Level0").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && !music.mute);
		Assert.Contains("Button soundNoStyle", Program.Run("click soundR"));
		// A stored value of 1 for "Sound" goes with the muted state.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(music.mute);
		Assert.Contains("Button soundStyle", Program.Run("click soundNoR"));
		Assert.False(music.mute);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Assert.Contains("log Application.OpenURL https://play.google.com/store/apps/developer?id=EvraRia", Program.Run("click moreGamesR"));
	}

	[Fact]
	public void HelpShowsItsLabelsAndTheCrossClosesIt()
	{
		string help = Program.Run("click exitR");
		// The help screen draws four labels and hides the main buttons.
		Assert.Equal(4, Count(help, "Label "));
		Assert.DoesNotContain("playStyle", help);
		Assert.Contains("Button playStyle", Program.Run("click crossR"));
	}

	[Fact]
	public void EscapeInTheMenuAsksBeforeQuitting()
	{
		Assert.Contains("DrawTexture quitText", Program.Run("key Escape"));
		Assert.Contains("Button playStyle", Program.Run("click noR"));
		// Answering no leaves the quit flag untouched; only yes sets it.
		Assert.False(UnityHost.quit);
		Program.Run("key Escape");
		Assert.Contains("log Application.Quit", Program.Run("click yesR"));
		Assert.True(UnityHost.quit);
	}

	[Fact]
	public void QuitPromptLiesOverAnOpenLevelPanel()
	{
		Program.Run("click playR");
		Program.Run("click eagleR");
		string prompt = Program.Run("key Escape");
		// Every background draw comes before the prompt in the transcript, so the prompt is drawn
		// over the open panel.
		Assert.True(prompt.LastIndexOf("DrawTexture backgroundStyle") < prompt.IndexOf("DrawTexture quitText"));
	}

	[Fact]
	public void LevelStartsWithItsTimeBirdsAndCountdown()
	{
		string level = Go("EagleLevel2");
		// EagleLevel2 starts its timer at 80 seconds, while EagleLevel1 starts at 70.
		Assert.Contains("Label 80", level);
		Assert.Equal(4, Level.totalBirds);
		Assert.Equal("Eagle_Bird", Level.bird.name);
		GameObject[] birds = Birds;
		Assert.Equal(4, birds.Length);
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal("Eagle_Bird(Clone)", birds[i].name);
			// Each clone must be within 5 units of the spawn point at the same index, which relies
			// on the order of the tag search.
			Assert.True((birds[i].transform.position - GameObject.Find("BirdSpawnPoint" + (i + 1)).transform.position).magnitude < 5);
		}
	}

	[Fact]
	public void BirdsFlyTowardPos()
	{
		Go("EagleLevel1");
		Vector3 pos = GameObject.FindGameObjectWithTag("Pos").transform.position;
		float before = (Birds[0].transform.position - pos).magnitude;
		Program.Run("wait 1");
		// One second of flight closes 29 to 32 units of distance, so the speed is about 30 units
		// per second.
		Assert.InRange(before - (Birds[0].transform.position - pos).magnitude, 29, 32);
	}

	[Fact]
	public void HitBirdFallsHidesItsPlaneAndGoesOneSecondAfterLanding()
	{
		Go("EagleLevel1");
		GameObject bird = Birds[0];
		Program.Run("look BirdSpawnPoint1");
		Vector3 flying = bird.transform.eulerAngles;
		Program.Run("fire");
		Assert.True(bird.GetComponent<BirdScript>().isDead);
		// Two frames of tumble: one degree of pitch each, the heading kept.
		Assert.InRange(bird.transform.eulerAngles.x - flying.x, 1.5, 2.5);
		Assert.Equal(flying.y, bird.transform.eulerAngles.y, 0.5);
		Assert.False(Birds[1].GetComponent<BirdScript>().isDead);
		Assert.True(bird.rigidbody.useGravity && !bird.rigidbody.isKinematic);
		// A zero scale hides the plane without removing it.
		Assert.Equal(0, bird.transform.FindChild("Plane").localScale.magnitude);
		// Waits at most 20 half-second steps, that is ten seconds, and stops as soon as the bird
		// touches the ground.
		for (int i = 0; i < 20 && !bird.GetComponent<BirdScript>().isCollidedWithDesert; i++)
		{
			Program.Run("wait 0.5");
		}
		// A UnityEngine.Object converts to false once it is destroyed, so these two asserts show
		// the bird survives landing and is gone one second later.
		Assert.True(bird);
		Program.Run("wait 1");
		Assert.False(bird);
		Assert.Equal(2, Birds.Length);
	}

	[Fact]
	public void AllBirdsGoneInTimeCompletesTheLevelAndUnlocksTheNext()
	{
		Go("EagleLevel1");
		string done = Win();
		Assert.Equal(1, PlayerPrefs.GetInt("EagleLevel1"));
		Assert.Contains("DrawTexture levelCompleted", done);
		Assert.Contains("Button nextLevelStyle", done);
		Assert.DoesNotContain("Exception", done);
		// Completing the level shows exactly one ad.
		Assert.Equal(1, Count(done, "StartAppWrapper.showAd"));
		Assert.False(GameObject.Find("Player").GetComponent<FPSInputController>().enabled);
		Assert.StartsWith("scene Level0", Program.Run("click nextLevel"));
	}

	[Fact]
	public void CompletedLevelIsNotLostWhenItsTimeRunsOut()
	{
		Go("EagleLevel1");
		Win();
		// Seventy seconds outlasts the level's whole 70-second timer.
		Program.Run("wait 70");
		Assert.True(Level.isLevelCompleted);
		Assert.False(Level.isGameOver);
	}

	[Fact]
	public void TimeOutEndsTheGameOnceWithRestartAndMainMenu()
	{
		Go("EagleLevel1");
		PlayerPrefs.SetInt("EagleLevelPanel", 1);
		// Cutting the time to one second lets a single wait end the game.
		Level.levelTime = 1;
		string over = Program.Run("wait 1");
		Assert.Contains("DrawTexture gameOverText", over);
		Assert.Equal(1, Count(over, "StartAppWrapper.showAd"));
		Assert.False(GameObject.Find("M24_Gun").GetComponent<Gun>().enabled);
		// The next second shows no further ad, so game over fires only once.
		Assert.DoesNotContain("showAd", Program.Run("wait 1"));
		// Restart brings the timer back to its full 70 seconds.
		Assert.Contains("Label 70", Program.Run("click restartR"));
		Assert.False(Level.isGameOver);
		Level.levelTime = 1;
		Program.Run("wait 1");
		Assert.Contains("Button playStyle", Program.Run("click mainMenuR1"));
	}

	[Fact]
	public void EndScreensShowTheFirstAdThatIsReadyInTheirOwnOrder()
	{
		// Two ads are ready at once. Game over picks one and completion picks the other, which
		// shows that the two screens use different orders.
		Heyzap.HZVideoAd.available = true;
		UnityEngine.Advertisements.Advertisement.available = true;
		Go("EagleLevel1");
		Level.levelTime = 1;
		string over = Program.Run("wait 1");
		Assert.Contains("Heyzap: HZVideoAd.Show", over);
		Assert.DoesNotContain("Unity Ads", over);
		Go("EagleLevel1");
		string done = Win();
		Assert.Contains("Unity Ads: Advertisement.Show", done);
		Assert.DoesNotContain("Heyzap", done);
	}

	[Fact]
	public void PauseFreezesTimerAndBirdsUntilResume()
	{
		Go("EagleLevel1");
		Program.Run("click pauseR");
		Vector3 bird = Birds[0].transform.position;
		string paused = Program.Run("wait 5");
		Assert.Contains("Button resumeStyle", paused);
		// While paused no label is drawn, so the timer is hidden.
		Assert.DoesNotContain("Label", paused);
		Assert.Equal(bird, Birds[0].transform.position);
		Assert.Contains("Label 70", Program.Run("click resumeR"));
		// One second of play after resuming takes the timer from 70 to 69.
		Assert.Contains("Label 69", Program.Run("wait 1"));
	}

	[Fact]
	public void EscapeInALevelAsksBeforeGoingBackToTheMenu()
	{
		Go("EagleLevel1");
		Assert.Contains("DrawTexture quitText", Program.Run("key Escape"));
		Assert.DoesNotContain("quitText", Program.Run("click noR"));
		Program.Run("key Escape");
		Assert.StartsWith("scene Level0", Program.Run("click yesR"));
	}

	[Fact]
	public void RadarTurnsWithThePlayersYaw()
	{
		Go("EagleLevel1");
		string turned = Program.Run("look BirdSpawnPoint9");
		float yaw = GameObject.Find("Player").transform.eulerAngles.y;
		// Looking at spawn point 9 leaves a yaw between 33 and 34 degrees, and the radar rotates
		// by exactly that value.
		Assert.InRange(yaw, 33, 34);
		Assert.Contains("RotateAroundPivot " + yaw, turned);
	}

	[Fact]
	public void MapCameraCopiesTheYawOfFPSmain()
	{
		Go("EagleLevel1");
		Program.Run("look BirdSpawnPoint1");
		// The two yaws must agree to three decimal places.
		Assert.Equal(GameObject.Find("FPSmain").transform.eulerAngles.y, GameObject.Find("MapCamera").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void EnemyWanders()
	{
		Go("EagleLevel1");
		Vector3 before = GameObject.Find("Enemy").transform.position;
		Program.Run("wait 1");
		Assert.NotEqual(before, GameObject.Find("Enemy").transform.position);
	}

	[Fact]
	public void LockedLevelDoesNotLoad()
	{
		Program.Run("click playR");
		string panel = Program.Run("click eagleR");
		// At the start the eagle panel shows four locks, so only level 1 is open and clicking
		// level 2 stays in the menu.
		Assert.Equal(4, Count(panel, "DrawTexture lockTexture"));
		Assert.StartsWith("scene Level0", Program.Run("click eagleLevelR2"));
	}

	[Fact]
	public void BirdPickerLocksEachBirdUntilLevelOneOfTheBirdBefore()
	{
		// Three of the four birds start locked. Clicking the sparrow only shows the select-bird
		// picture.
		Assert.Equal(3, Count(Program.Run("click playR"), "DrawTexture birdLockingText"));
		Assert.Contains("DrawTexture selectBirdTexture", Program.Run("click sparrowR"));
		PlayerPrefs.SetInt("EagleLevel1", 1);
		PlayerPrefs.SetInt("OwlLevel1", 1);
		PlayerPrefs.SetInt("CrowLevel1", 1);
		// An empty command redraws the picker so the changed settings take effect.
		Assert.DoesNotContain("birdLockingText", Program.Run(""));
		Assert.Contains("Button sparrowLevelStyle1", Program.Run("click sparrowR"));
		Assert.StartsWith("scene SparrowLevel1", Program.Run("click sparrowLevelR1"));
		Assert.Equal("Sparrow_Bird", Level.bird.name);
	}

	[Fact]
	public void LevelPanelLoadsItsLevelsClosesAndReopensAfterNext()
	{
		Program.Run("click playR");
		Program.Run("click eagleR");
		string closed = Program.Run("click crossR");
		Assert.Contains("log StartApp: StartAppWrapper.showAd", closed);
		Assert.Contains("Button eagleStyle", closed);
		Program.Run("click eagleR");
		GoogleMobileAds.Api.InterstitialAd.available = true;
		string level = Program.Run("click eagleLevelR1");
		Assert.StartsWith("scene EagleLevel1", level);
		Assert.Contains("log AdMob: InterstitialAd.Show", level);
		Win();
		string panel = Program.Run("click nextLevel");
		Assert.Contains("Button eagleLevelStyle2", panel);
		// Winning level 1 leaves three locks, so level 2 is now open.
		Assert.Equal(3, Count(panel, "DrawTexture lockTexture"));
	}

	[Fact]
	public void OwlAndCrowPanelCrossesCloseTheirPanels()
	{
		PlayerPrefs.SetInt("EagleLevel1", 1);
		PlayerPrefs.SetInt("OwlLevel1", 1);
		Program.Run("click playR");
		foreach (string bird in new[] { "owl", "crow" })
		{
			Program.Run("click " + bird + "R");
			Assert.Contains("Button " + bird + "Style", Program.Run("click crossR"));
		}
	}

	[Fact]
	public void EachBirdsLevelsPlayItsMusicAndTheMenuItsOwn()
	{
		Assert.Contains("log AudioSource.Play menu_background", menu);
		string[] scenes = { "EagleLevel5", "OwlLevel1", "CrowLevel5", "SparrowLevel1", "SparrowLevel5" };
		// Both sparrow levels share one clip, spelled in the plural.
		string[] clips = { "eagle", "owl", "crow", "sparrows", "sparrows" };
		for (int i = 0; i < scenes.Length; i++)
		{
			Assert.Contains("log AudioSource.Play " + clips[i] + "_background", Go(scenes[i]));
		}
	}

	[Fact]
	public void MarkerOfTheFirstBirdShowsOnlyOnEachBirdsFirstLevel()
	{
		foreach (string scene in new[] { "EagleLevel1", "OwlLevel1", "CrowLevel1", "SparrowLevel1" })
		{
			Assert.Contains("DrawTexture birdSymbolText", Go(scene));
		}
		// Later levels draw no marker.
		Assert.DoesNotContain("birdSymbolText", Go("EagleLevel2"));
		Assert.DoesNotContain("birdSymbolText", Go("OwlLevel5"));
	}
}
