/*
 * Runs one timed bird level. On start it reads the loaded scene index to pick a countdown length,
 * a bird count and a bird prefab from Resources, then spawns one bird at each numbered spawn
 * point. Update counts the time down and keeps a rounded, non-negative copy for display.
 * LateUpdate checks that copy against whether any object tagged BodyMain remains: the level is
 * lost if time runs out while one remains, and won if they are all gone first, which also stores a
 * PlayerPrefs flag for the won scene. OnGUI scales drawing from a 1280 by 800 layout and shows the
 * timer only while play is running.
 */
using UnityEngine;

public class BirdAI : MonoBehaviour {
	public GameObject[] birdSpawnPoints;
	public Texture2D timeText;
	public Rect timeR;
	public GUIStyle timeStyle;
	public Rect timeR1;
	public GameObject bird;
	public int totalBirds;
	/// <summary>
	/// Seconds left, set per scene in Start and reduced every frame until the level is completed;
	/// it can go below zero.
	/// </summary>
	public float levelTime;
	/// <summary>
	/// Whole seconds shown and tested for the end of the level: a levelTime of 12.4 gives 12,
	/// anything below 0.5 gives 0, and a rounded negative such as -3 is clamped to 0.
	/// </summary>
	public float tempTime;
	public int killedBirds;
	public bool isGameOver;
	public bool isLevelCompleted;
	/// <summary>
	/// Stays 1 until the level ends either way, then becomes 2; the change happens only once, so
	/// the player controller is disabled only on the first winning frame.
	/// </summary>
	public int showBlur;
	
	//For Resolution Purposes
	private float native_Width = 1280;
	/// <summary>
	/// Layout size that timeR and timeR1 are written in; OnGUI stretches it to the real screen.
	/// </summary>
	private float native_Height = 800;

	// Use this for initialization
	void Start () {
		showBlur = 1;
		isLevelCompleted = false;
		isGameOver = false;
		killedBirds = 0;

		//For Eagle Level1
		if(Application.loadedLevel == 2) {
			levelTime = 70;
			totalBirds = 3;
			bird = (GameObject) Resources.Load("Eagle_Bird", typeof(GameObject));
		}
		//For Eagle Level2
		else if(Application.loadedLevel == 3) {
			levelTime = 80;
			totalBirds = 4;
			bird = (GameObject) Resources.Load("Eagle_Bird", typeof(GameObject));
		}
		//For Eagle Level3
		else if(Application.loadedLevel == 4) {
			levelTime = 100;
			totalBirds = 5;
			bird = (GameObject) Resources.Load("Eagle_Bird", typeof(GameObject));
		}
		//For Eagle Level4
		else if(Application.loadedLevel == 5) {
			levelTime = 110;
			totalBirds = 7;
			bird = (GameObject) Resources.Load("Eagle_Bird", typeof(GameObject));
		}
		//For Eagle Level5
		else if(Application.loadedLevel == 6) {
			levelTime = 130;
			totalBirds = 9;
			bird = (GameObject) Resources.Load("Eagle_Bird", typeof(GameObject));
		}
		//For Owl Level1
		else if(Application.loadedLevel == 7) {
			levelTime = 70;
			totalBirds = 3;
			bird = (GameObject) Resources.Load("Owl_Bird", typeof(GameObject));
		}
		//For Owl Level2
		else if(Application.loadedLevel == 8) {
			levelTime = 80;
			totalBirds = 4;
			bird = (GameObject) Resources.Load("Owl_Bird", typeof(GameObject));
		}
		//For Owl Level3
		else if(Application.loadedLevel == 9) {
			levelTime = 100;
			totalBirds = 5;
			bird = (GameObject) Resources.Load("Owl_Bird", typeof(GameObject));
		}
		//For Owl Level4
		else if(Application.loadedLevel == 10) {
			levelTime = 110;
			totalBirds = 7;
			bird = (GameObject) Resources.Load("Owl_Bird", typeof(GameObject));
		}
		//For Owl Level5
		else if(Application.loadedLevel == 11) {
			levelTime = 130;
			totalBirds = 8;
			bird = (GameObject) Resources.Load("Owl_Bird", typeof(GameObject));
		}
		//For Crow Level1
		else if(Application.loadedLevel == 12) {
			levelTime = 70;
			totalBirds = 3;
			bird = (GameObject) Resources.Load("Crow_Bird", typeof(GameObject));
		}
		//For Crow Level2
		else if(Application.loadedLevel == 13) {
			levelTime = 80;
			totalBirds = 4;
			bird = (GameObject) Resources.Load("Crow_Bird", typeof(GameObject));
		}
		//For Crow Level3
		else if(Application.loadedLevel == 14) {
			levelTime = 100;
			totalBirds = 5;
			bird = (GameObject) Resources.Load("Crow_Bird", typeof(GameObject));
		}
		//For Crow Level4
		else if(Application.loadedLevel == 15) {
			levelTime = 110;
			totalBirds = 7;
			bird = (GameObject) Resources.Load("Crow_Bird", typeof(GameObject));
		}
		//For Crow Level5
		else if(Application.loadedLevel == 16) {
			levelTime = 130;
			totalBirds = 9;
			bird = (GameObject) Resources.Load("Crow_Bird", typeof(GameObject));
		}
		//For Sparrow Level1
		else if(Application.loadedLevel == 17) {
			levelTime = 70;
			totalBirds = 3;
			bird = (GameObject) Resources.Load("Sparrow_Bird", typeof(GameObject));
		}
		//For Sparrow Level2
		else if(Application.loadedLevel == 18) {
			levelTime = 80;
			totalBirds = 4;
			bird = (GameObject) Resources.Load("Sparrow_Bird", typeof(GameObject));
		}
		//For Sparrow Level3
		else if(Application.loadedLevel == 19) {
			levelTime = 100;
			totalBirds = 5;
			bird = (GameObject) Resources.Load("Sparrow_Bird", typeof(GameObject));
		}
		//For Sparrow Level4
		else if(Application.loadedLevel == 20) {
			levelTime = 110;
			totalBirds = 7;
			bird = (GameObject) Resources.Load("Sparrow_Bird", typeof(GameObject));
		}
		//For Sparrow Level5
		else if(Application.loadedLevel == 21) {
			levelTime = 130;
			totalBirds = 9;
			bird = (GameObject) Resources.Load("Sparrow_Bird", typeof(GameObject));
		}

		// Needs scene objects named BirdSpawnPoint1 up to BirdSpawnPointN, where N is totalBirds;
		// a missing one leaves null in the array and the next line throws. With 4 birds, points 1
		// to 4 are used and each gets one bird at its position and rotation.
		birdSpawnPoints = new GameObject[totalBirds];
		for (int i = 0; i < totalBirds; i++) {
			birdSpawnPoints[i] = GameObject.Find("BirdSpawnPoint" + (i + 1));
			Instantiate(bird, birdSpawnPoints[i].transform.position, birdSpawnPoints[i].transform.rotation);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown freezes once the level is won, but keeps running after game over.
		if (isLevelCompleted == false) {
			levelTime = levelTime - Time.deltaTime;
			tempTime = levelTime;
			tempTime = Mathf.Round(tempTime);
			if (tempTime < 0) {
				tempTime = 0;
			}
		}
	}

	void LateUpdate(){
		// Loss happens when the shown time is 0 while a BodyMain object still exists. The win
		// branch needs the shown time above 0, so at exactly 0 with no BodyMain neither branch
		// fires.
		if (tempTime < 1 && GameObject.FindGameObjectWithTag("BodyMain")) {
			isGameOver = true;
			if(showBlur == 1){
				showBlur = 2;
			}
		}
		else if(tempTime > 0 && !GameObject.FindGameObjectWithTag("BodyMain"))
		{
			//Unlocking Player varient
			if(Application.loadedLevel == 2){
				PlayerPrefs.SetInt("EagleLevel1",1);
			}
			else if(Application.loadedLevel == 3){
				PlayerPrefs.SetInt("EagleLevel2",1);
			}
			else if(Application.loadedLevel == 4){
				PlayerPrefs.SetInt("EagleLevel3",1);
			}
			else if(Application.loadedLevel == 5){
				PlayerPrefs.SetInt("EagleLevel4",1);
			}
			else if(Application.loadedLevel == 6){
				PlayerPrefs.SetInt("EagleLevel5",1);
			}
			else if(Application.loadedLevel == 7){
				PlayerPrefs.SetInt("OwlLevel1",1);
			}
			else if(Application.loadedLevel == 8){
				PlayerPrefs.SetInt("OwlLevel2",1);
			}
			else if(Application.loadedLevel == 9){
				PlayerPrefs.SetInt("OwlLevel3",1);
			}
			else if(Application.loadedLevel == 10){
				PlayerPrefs.SetInt("OwlLevel4",1);
			}
			else if(Application.loadedLevel == 11){
				PlayerPrefs.SetInt("OwlLevel5",1);
			}
			else if(Application.loadedLevel == 12){
				PlayerPrefs.SetInt("CrowLevel1",1);
			}
			else if(Application.loadedLevel == 13){
				PlayerPrefs.SetInt("CrowLevel2",1);
			}
			else if(Application.loadedLevel == 14){
				PlayerPrefs.SetInt("CrowLevel3",1);
			}
			else if(Application.loadedLevel == 15){
				PlayerPrefs.SetInt("CrowLevel4",1);
			}
			else if(Application.loadedLevel == 16){
				PlayerPrefs.SetInt("CrowLevel5",1);
			}
			else if(Application.loadedLevel == 17){
				PlayerPrefs.SetInt("SparrowLevel1",1);
			}
			else if(Application.loadedLevel == 18){
				PlayerPrefs.SetInt("SparrowLevel2",1);
			}
			else if(Application.loadedLevel == 19){
				PlayerPrefs.SetInt("SparrowLevel3",1);
			}
			else if(Application.loadedLevel == 20){
				PlayerPrefs.SetInt("SparrowLevel4",1);
			}
			else if(Application.loadedLevel == 21){
				PlayerPrefs.SetInt("SparrowLevel5",1);
			}
			// After a win the countdown is frozen above 0, so this branch runs again every later
			// frame and rewrites the same PlayerPrefs key; only the showBlur check below limits
			// the controller change to once.
			isLevelCompleted = true;
			if(showBlur == 1){
				showBlur = 2;
				// Requires an object named Player carrying FPSInputController; disabling it stops
				// player input after a win.
				GameObject.Find("Player").GetComponent<FPSInputController>().enabled=false;
			}
		}
	}

	void OnGUI () {
		
		//For Resolution Purposes
		float rx = Screen.width / native_Width;
		float ry = Screen.height / native_Height;
		
		// On a 1920 by 1080 screen rx is 1.5 and ry is 1.35, so a rect written for 1280 by 800
		// covers the same share of the screen; x and y scale separately, so a different aspect
		// ratio stretches the layout.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		// Needs an object tagged SpawnPoints with a PauseResume component, and a LevelExit on this
		// object. The timer is hidden while paused, after a loss or win, or while the quit prompt
		// shows.
		if (GameObject.FindGameObjectWithTag ("SpawnPoints").GetComponent<PauseResume> ().isPause == false) {
			
			if(isGameOver == false && gameObject.GetComponent<LevelExit>().isShowQuit == false && gameObject.GetComponent<BirdAI>().isLevelCompleted == false){
				GUI.DrawTexture(timeR, timeText);
				GUI.Label(timeR1, "" + tempTime, timeStyle);
			}
		}
	}
}
