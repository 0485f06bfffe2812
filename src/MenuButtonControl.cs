/*
 * Main menu. On wake it folds the last game's score into the stored high score and clears per-game
 * keys. Each GUI pass then draws invisible hit areas over the menu that load the configured scenes
 * or quit, plus a high-score box.
 */
using UnityEngine;

public class MenuButtonControl : MonoBehaviour {
	
	public GUIStyle invisiButton;
	public GUISkin smallMobileSkin;
	public GUISkin largeMobileSkin;
	
	public int playLocation; 
	public int stageLocation;
	public int setupLocation;
	public int aboutLocation;
	
	int highScore;
	int longtermGameStatus;
	
	float uiSF;
			
	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteKey("TempBalls");
	}
	
	void Awake(){
		
		if(!PlayerPrefs.HasKey("PlayerScore")){
			PlayerPrefs.SetInt("PlayerScore", 0);
		}
		
		// GetInt returns 0 for a missing CurrentScore, so without a finished game the high score
		// stays as it is. Either way CurrentScore is removed so a score is counted only once.
		if(PlayerPrefs.GetInt("PlayerScore") < PlayerPrefs.GetInt("CurrentScore")){
			PlayerPrefs.SetInt("PlayerScore",PlayerPrefs.GetInt("CurrentScore"));
			PlayerPrefs.DeleteKey("CurrentScore");
		} else{
			PlayerPrefs.DeleteKey("CurrentScore");
		}
		
		highScore = PlayerPrefs.GetInt("PlayerScore");
		
		if(PlayerPrefs.HasKey("Random")){
			PlayerPrefs.DeleteKey("Random");
		}
		
		if(!PlayerPrefs.HasKey("BallCount")){
			PlayerPrefs.SetInt("BallCount",3);
		}
		
	}
	
	void OnGUI () {
		
		if(Screen.width <= 480){
			GUI.skin = smallMobileSkin;
			uiSF = 1f;
		}else{
			GUI.skin = largeMobileSkin;
			uiSF = 1.3f;
		}
		
		//Play Button
		if (GUI.Button(new Rect (0,Screen.height/100,Screen.width,Screen.height/10),string.Empty,invisiButton)){
			Application.LoadLevel(playLocation);
		}
		
		//Stage Select Button
		if (GUI.Button(new Rect (Screen.width/18,Screen.height/9,Screen.width,Screen.height/10),string.Empty,invisiButton)){
			Application.LoadLevel(stageLocation);
		}
		
		//Setup Button
		if (GUI.Button(new Rect (Screen.width/15,Screen.height/4.65f,Screen.width,Screen.height/10),string.Empty,invisiButton)){
			Application.LoadLevel(setupLocation);
		}

		//About Button
		if (GUI.Button(new Rect (Screen.width/10,Screen.height/3.16f,Screen.width,Screen.height/10),string.Empty,invisiButton)){
			Application.LoadLevel(aboutLocation);
		}
		
		//Quit Button
		if (GUI.Button(new Rect (Screen.width/7,Screen.height/2.37f,Screen.width,Screen.height/10),string.Empty,invisiButton)){
			Application.Quit();
		}
	
		// Escape quits only on Android and in the Windows editor.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor){
			if (Input.GetKey(KeyCode.Escape)){
				Application.Quit();
			}
		}	
		
		GUI.Box(new Rect(32 * uiSF,Screen.height - 40 * uiSF,250 * uiSF,32 * uiSF),"High Score : " + highScore.ToString());
		
	}

}
