using UnityEngine;

/// <summary>
/// Scene controller for score, lives, win, time out and loss, the HUD, and saved progress.
/// </summary>
public class GameLogicScript : MonoBehaviour {
	
	//This is a multi-use object that controls level scene events for various conditions
	
	private int score;
	private int lives;
	
	// End game logic
	private int blockCount;
	private int originalBlockCount;
	private bool lose;
	private bool win;
	
	//Blocks left message
	private float gameTimer;
	/// <summary>
	/// Starts at 1 so the time-out end message stays hidden until the timer really runs down.
	/// </summary>
	private int timeDisplay = 1;
	
	//Scene Management
	public int nextLevel;
	public int mainMenu;

	//Block Count Object
	private GameObject blockParent;
	
	//Various Ball Info, Objects that expire with a preconfigured timer
	private GameObject[] ghostBalls;
	
	//Only one player controlled ball per level
	private GameObject ballObject;
	
	//Needs access to the ball object for state to control game logic state
	private BallScript ballAccess;

	
	//For controlling the destroy audio file
	public AudioClip destroyHit;
	
	//Alternate sound block between 2 distinct options
	public AudioClip altDestroyHit;

	//GUI skins for small and large screens
	public GUISkin smallMobileSkin;
	public GUISkin largeMobileSkin;

	
	//For In-game music playing and pausing
	private GameObject jukeBox;
	
	// Win Lose WinLose Sound Effects - Needs access to sound object for play order
	private GameObject winLoseSoundObject;
	private WinLoseSoundEffects winLoseAccess;
	
	// Ticker SOund Effect - Needs access to sound object for play order
	private GameObject tickerSoundObject;
	private TickerSoundEffect tickerSoundAccess;
	
	// Synchronized sound block
	private bool playWinAllOnce;
	private bool playTimeOutOnce;
	private bool playTickerOnce;
	private bool stopTickerOnce;
	
	
	//Object control
	private bool stopBallsOnce;
	private bool addLifeOnce;
	
	//Win-Lose screen linger
	private float waitExit;
	
	//GUI size factor for android touch devices
	private float uiSF;
	
	//Display boxes
	private bool displayTimer;
	private bool displayTimerOnce;
	
	//Jukebox controller class
	private JukeboxControl jbControl;
	
	

	void Awake () {
		//Awake activates first at object load making sure that all objects have references for use

		
		blockParent =  GameObject.Find ("Block Parent");

		ballObject = GameObject.Find ("Ball");
		ballAccess = ballObject.GetComponent<BallScript>();
		

		winLoseSoundObject = GameObject.Find ("WinLose Sound Effects");
		winLoseAccess = winLoseSoundObject.GetComponent<WinLoseSoundEffects>();
		

		tickerSoundObject = GameObject.Find ("Ticker Sound Effect");
		tickerSoundAccess = tickerSoundObject.GetComponent<TickerSoundEffect>();


		jukeBox = GameObject.Find ("Jukebox");

		//Counts the number of blocks in the parent object
		blockCount = blockParent.transform.childCount;

		//Create a reference for using percentage calculations
		originalBlockCount = blockCount;

		//Get score to continue in the score box if level has been passed
		if (PlayerPrefs.HasKey("CurrentScore")) {
					
			score = PlayerPrefs.GetInt ("CurrentScore");

		} else {
					
					//Play without saving score to prefs if general play
					PlayerPrefs.SetInt("CurrentScore", score); 
		}
	}
	
	
	void Update () {
				
		//Check to see if there are any blocks left in the wave
		if (blockParent == true)
		{
			blockCount = blockParent.transform.childCount;
			
		}
		
		//Level passed
		if (blockCount == 0) {
			
			//Add a life for winning level
			if (!addLifeOnce) {
						
				//Send message to add live to mother ball
				ballObject.gameObject.SendMessage ("AddLife");
						
						
				// Each one-shot flag keeps a sound or message to a single send while Update keeps
				// running.
				addLifeOnce = true;
			}
			
			
			if (!playWinAllOnce) {
				
				winLoseAccess.rWinAll();
				playWinAllOnce = true;
				
			}
			
			
			
			if (!stopTickerOnce) {
				
				tickerSoundAccess.rClockStopper();
				stopTickerOnce = true;
				
			}
			
			
			// Stop the balls
			if (!stopBallsOnce) {

				// Stop player controlled ball
				ballAccess.rPauseMe = true;
				
				// Stop ghost balls
				ghostBalls = GameObject.FindGameObjectsWithTag("Ghost Balls");
		
				//Send message to each ghost ball
				foreach(GameObject ghostBall in ghostBalls) {
			
					ghostBall.SendMessage("rStop");
			
				}
			}


			//Win for this level
			win = true;
			
			//Stop ticker if active
			displayTimer = false;
					
			//Pause and get linger time for win-lose screen
			if (waitExit == 0) {
				
				// Relies on Time.time never being exactly 0 when this first runs.
				waitExit = Time.time;
			}
			
			//do logic
			if ((Time.time) > (waitExit + 2)) {
				
				//Save score
				PlayerPrefs.SetInt("CurrentScore", score);

				//If the next level is selected as random, a random level is chosen
				if (PlayerPrefs.HasKey("Random")) {
					
					// Random.value from 0 to 1 times 29 plus 5 rounds to a build index from 5 to
					// 34.
					nextLevel = ((int) Mathf.Round((Random.value * 29 + 5)));

				}
				
				
				// Make sure highest level is set for loading of options menu
				if (!PlayerPrefs.HasKey("CurrentLevel")) {

					// Level 5 acts as the lowest saved level.
					PlayerPrefs.SetInt("CurrentLevel", 5);

				}
					
				// Only raises the saved highest level, never lowers it.
				if (PlayerPrefs.GetInt("CurrentLevel") < nextLevel) {
						
					PlayerPrefs.SetInt("CurrentLevel", nextLevel);
				}

				//moves to the basic level defined inspector - back to main         
				Application.LoadLevel (nextLevel);
				
			}
			
		}
		
		//Time Up
		// 10% or 1/10 of the remaining blocks get destroyed first to signify end
		if (blockCount < (originalBlockCount/10)) {
			
			if (!playTickerOnce) {
				
				tickerSoundAccess.rClockTicker();
				playTickerOnce = true;
				
			}
			
			//Start timer countdown
			if (gameTimer == 0) {
				
				// Sets the start once; the level times out 30 seconds later.
				gameTimer = Time.time; //30 seconds
			};
			
			if ((Time.time) > (gameTimer + 30)) {
				
				//Stop ticker if active
				displayTimer = false;
				
				//Passing Time ticker
				if (!stopTickerOnce) {
				
					tickerSoundAccess.rClockStopper();
					stopTickerOnce = true;
					
					}
				
				
				// Stop the balls
				if (!stopBallsOnce) {

					// Stop player controlled ball
					ballAccess.rPauseMe = true;

					
					// Stop ghost balls
					ghostBalls = GameObject.FindGameObjectsWithTag("Ghost Balls");
		
					//Send message to each ghost ball
					foreach(GameObject ghostBall in ghostBalls) {
			
						ghostBall.SendMessage("rStop");
			
					}
				}
				
				//Activate time out if not playing yet
				if (!playTimeOutOnce) {
				
					winLoseAccess.rTimeOut();
					playTimeOutOnce = true;
					
				}
				
				//Pause and get linger time for win-lose screen
				if (waitExit == 0) {
					
					waitExit = Time.time;
				}
				
				//do logic
				if ((Time.time) > (waitExit + 2)) {
					
					//Save score
					PlayerPrefs.SetInt("CurrentScore", score);
					
					// Save ball count
					ballObject.gameObject.SendMessage("SaveBalls");
					
					// If play is at the end of the game, choose a random level that is already cleared
					if (PlayerPrefs.HasKey("Random")) {
					
						nextLevel = ((int) Mathf.Round((Random.value * 29 + 5)));

					}
				
				
					// Make sure highest level is set for loading of options menu
					if (!PlayerPrefs.HasKey("CurrentLevel")) {

						PlayerPrefs.SetInt("CurrentLevel", 5);

					}
					
					if (PlayerPrefs.GetInt("CurrentLevel") < nextLevel) {
						
						PlayerPrefs.SetInt("CurrentLevel", nextLevel);
					}
					

					//moves to the basic level defined inspector - back to main         
					Application.LoadLevel (nextLevel);
					
				}


			}
		}

	
		
		//You lose
		if (lives == 0) {
			
			// Shares the one-shot flag with the win sound, so only the first of the two plays.
			if (!playWinAllOnce) {
				
				winLoseAccess.rLose();
				playWinAllOnce = true;
				
			}

			
			PlayerPrefs.SetInt("CurrentScore", score);
			
			lose = true;
			
			//No continue game on loss
			PlayerPrefs.DeleteKey("TempBalls");

			if (!stopTickerOnce) {
			
				tickerSoundAccess.rClockStopper();
				stopTickerOnce = true;
			}
			
			// Stop the balls
			if (!stopBallsOnce) {

				// Stop ghost balls
				ghostBalls = GameObject.FindGameObjectsWithTag("Ghost Balls");
		
				//Send message to each ghost ball
				foreach(GameObject ghostBall in ghostBalls) {
			
					ghostBall.SendMessage("rStop");
			
				}
				
				// Stop player controlled ball by destroying it
				Destroy (ballObject);
			}
			
			//Pause and get linger time for win-lose screen
			if (waitExit == 0) {
				
				waitExit = Time.time;
			}
			
			//do logic
			if ((Time.time) > (waitExit + 2)) {
				

				//Move to the main menu
				Application.LoadLevel (mainMenu);
			}
		}
	}

	
	void OnGUI () {
		
		// Android content scailing separate from desktop
		if (Screen.width <= 480) {
			
			GUI.skin = smallMobileSkin;
			// Screens 480 pixels wide or less use scale 1; wider ones scale every box by 1.3.
			uiSF = 1;
			
		} else {
			
			GUI.skin = largeMobileSkin;
			uiSF = 1.3f;
			
			}
		
		
		// Bring up game timer when blocks are < 10% of the original block count
		if (!displayTimerOnce) {
		
			if (blockCount < (originalBlockCount/10)) {
				
				displayTimer = true;
				displayTimerOnce = true;
			}
		}
		
		//reducing number from game end time minus current time in whole numbers
		if (displayTimer == true) {
			
			// Whole seconds left: a timer started at 10.0 reads 25 at time 14.6.
			timeDisplay = (int) (gameTimer + 30 - Time.time);
			
			GUI.Box (new Rect ((((Screen.width - (200 * uiSF)) / 2)), (Screen.height - (31 * uiSF)), (200 * uiSF), (31 * uiSF)), "Time Remaining: " + timeDisplay.ToString ());
		}
		
		//Exit game now
		if (Input.GetKey (KeyCode.Escape)) {
			
			PlayerPrefs.SetInt("CurrentScore", score);
			// Build index 1 is loaded on Escape after the score is saved.
			Application.LoadLevel (1); //menu boot       
		}
		
		
		
		//Toggle general background music for the current game
		
		// Toggle In-game background music
		if (GUI.Button (new Rect (Screen.width - 100 * uiSF, (Screen.height - 25 * uiSF), 100 * uiSF, 25 * uiSF), "Toggle Music")) {
			
			jbControl = jukeBox.GetComponent<JukeboxControl> ();
			
			if (jbControl.GetComponent<AudioSource>().isPlaying) {
				
				jbControl.GetComponent<AudioSource>().Pause();
				// Records a manual pause on the jukebox so its own logic can tell it apart.
				jbControl.pausedEarlier = true;
				
			} else {
				
				jbControl.GetComponent<AudioSource>().Play();
				jbControl.pausedEarlier = false;
				
				
			}
		}
		
		//Scorebox        
		GUI.Box (new Rect ((Screen.width - (360 * uiSF)) / 2, 0 * uiSF, (360 * uiSF), (31 * uiSF)), "Level: " + Application.loadedLevelName + "\t\tScore: " + string.Format ("{0:00000}", score) + "\t\tBalls: " + lives);   
		
		
		if (lose) {
			
			GUI.Box (new Rect (((Screen.width - (110 * uiSF)) / 2), ((Screen.height - (31 * uiSF)) / 2), (110 * uiSF), (31 * uiSF)), "You Lose!");
		}
	
		
		//Not the finish line, but an extra ball
		if (win && (Application.levelCount - 1 != Application.loadedLevel)) {
			
			GUI.Box (new Rect (((Screen.width - (210 * uiSF)) / 2), ((Screen.height - (31 * uiSF)) / 2), (210 * uiSF), (31 * uiSF)), "You Win an Extra Ball!");
		}
		
		//When you finish the final level, random play is enabled
		if (((Application.levelCount - 1) == Application.loadedLevel) && (timeDisplay < 1)) {
			
			GUI.Box (new Rect (((Screen.width - (310 * uiSF)) / 2), ((Screen.height - (31 * uiSF)) / 2), (310 * uiSF), (55 * uiSF)), "You Finished the Game!\nRandom Play Option Enabled");
		}
		
		if (((Application.levelCount - 1) == Application.loadedLevel) && (win)) {
			
			GUI.Box (new Rect (((Screen.width - (310 * uiSF)) / 2), ((Screen.height - (31 * uiSF)) / 2), (310 * uiSF), (55 * uiSF)), "You Finished the Game!\nRandom Play Option Enabled");
		}
		


	}
	
	







	//This receives a message from blocks to change the score.
	//Level difficulty impacts how much score is given to the player for destroying blocks
	//Blocks are assumed to have 3 hits by default
	void ChangeScore (int scoreAdd) {
		
		score += scoreAdd;
		
	}

	
	//On change of ball lives by the ball object or a new life as well

	//This receives a message from the mother ball object to change the number of lives
	void BallLives (int livesReport) {
		
		lives = livesReport;
		
	}
	
	//recieves message to play a random sound when the ball destroys a block
	void DestroySound () {
		
		
		// Picks one of two destroy clips with equal odds.
		if (Random.value > 0.5) {
			
			this.GetComponent<AudioSource>().clip = destroyHit;	
			
		} else {
			
			this.GetComponent<AudioSource>().clip = altDestroyHit;
			
		}
		
		this.GetComponent<AudioSource>().Play ();
	}
	
}
