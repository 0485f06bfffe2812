/*
 * Setup screen that loads the starting ball count and paddle sensitivity from PlayerPrefs, saving
 * platform defaults when a key is absent, and lets the player adjust both with sliders.
 * Sensitivity is pushed to the paddle's PaddleScript on every GUI pass, so the change can be tried
 * live. Values are written back only on Escape or Wipe Memory, and either one then loads scene
 * nextLevel.
 */
using UnityEngine;

public class GameConfiguration : MonoBehaviour {
	
	public int nextLevel = 0;
	
	public GUISkin smallMobileSkin;
	/// <summary>
	/// Held as a float because the slider edits it continuously; it is rounded to a whole count for
	/// display and when saved on Escape.
	/// </summary>
	private float ballCount;
	
	public GUISkin largeMobileSkin;
	private float paddleSensitivity;
	
	private GameObject paddleObject;
	private PaddleScript pdlScript;
	
	float uiSF;
	
	void Awake(){
		
		if (PlayerPrefs.HasKey ("BallCount")) {
			ballCount = PlayerPrefs.GetInt("BallCount");
		}else{
			PlayerPrefs.SetInt("BallCount", 3);
			ballCount = 3.0f;
		}
		
		// Needs an object named Paddle with a PaddleScript in the scene; looking it up in Awake
		// makes pdlScript ready before the first OnGUI.
		paddleObject = GameObject.Find("Paddle");
		pdlScript = paddleObject.GetComponent<PaddleScript>();
		
		if (PlayerPrefs.HasKey ("PaddleSensitivity")) {
			paddleSensitivity = PlayerPrefs.GetFloat("PaddleSensitivity");
		}else{
			// Desktop players and the Windows editor default to 0.07, and every other platform to
			// 0.03.
			if( Application.platform == RuntimePlatform.WindowsPlayer ||
				Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.OSXPlayer ||
				Application.platform == RuntimePlatform.LinuxPlayer	){
				
				PlayerPrefs.SetFloat("PaddleSensitivity", 0.07f);
				paddleSensitivity = 0.07f;
			}else{
				PlayerPrefs.SetFloat("PaddleSensitivity", 0.03f);
				paddleSensitivity = 0.03f;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI (){
		
		if(Screen.width <= 480){
			GUI.skin = smallMobileSkin;
			uiSF = 1f;
		}else{
			GUI.skin = largeMobileSkin;
			uiSF = 1.3f;
		}
		
		// System.Math.Round rounds halves to even, so a slider value of 2.5 shows as 2.
		GUI.Box(new Rect (30 * uiSF, 30 * uiSF, Screen.width - 60 * uiSF, 70 * uiSF), "Starting Balls : " + System.Math.Round(ballCount).ToString());
		ballCount = GUI.HorizontalSlider(new Rect(40 * uiSF, 70 * uiSF, Screen.width - 80 * uiSF, 30 * uiSF), ballCount, 1.0f, 5.0f);
		if (GUI.Button(new Rect(30 * uiSF, 100 * uiSF, Screen.width - 60 * uiSF, 40 * uiSF), "Ball Count Reset")){
			ballCount = 3;
		}
		
		// Multiplying by 1000 turns the 0.01 to 0.10 slider range into a readout from 10% to 100%;
		// 0.07 shows as 70%.
		GUI.Box(new Rect(30 * uiSF, 150 * uiSF, Screen.width - 60 * uiSF, 70 * uiSF), "Paddle Slide Sensitivity : " + System.Math.Round(paddleSensitivity * 1000f).ToString() + "%");
		paddleSensitivity = GUI.HorizontalSlider(new Rect(40 * uiSF, 190 * uiSF, Screen.width - 80 * uiSF, 30 * uiSF), paddleSensitivity, 0.01f, 0.10f);
		pdlScript.sensitivity = paddleSensitivity;
		
		if (GUI.Button(new Rect(30 * uiSF, 220 * uiSF, Screen.width - 60 * uiSF, 40 * uiSF), "Wipe Memory")){
			// DeleteAll clears every saved key, scores included, so the defaults are saved again
			// just below.
			PlayerPrefs.DeleteAll();
			if( Application.platform == RuntimePlatform.WindowsPlayer ||
				Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.OSXPlayer ||
				Application.platform == RuntimePlatform.LinuxPlayer	){
				
				paddleSensitivity = 0.07f;
			}else{
				paddleSensitivity = 0.03f;
			}
			ballCount = 3;
			PlayerPrefs.SetFloat("PaddleSensitivity", paddleSensitivity);
			PlayerPrefs.SetInt("BallCount", (int)ballCount);
			Application.LoadLevel(nextLevel);
		}
		
		GUI.Box(new Rect(30 * uiSF, 260 * uiSF, Screen.width - 60 * uiSF, 105 * uiSF), string.Empty);
		GUI.Label(new Rect(35 * uiSF, 262 * uiSF, Screen.width - 70 * uiSF, 102 * uiSF), "Slide the paddle back and forth to test Paddle Slide Sensitivity, if it  matches the movement of your finger from left to right, you are ready to play.  Also, note the fewer balls you have, the higher your score can get.");
		
		if (Input.GetKey(KeyCode.Escape)){
			PlayerPrefs.SetFloat("PaddleSensitivity", paddleSensitivity);
			PlayerPrefs.SetInt("BallCount", (int)System.Math.Round(ballCount));
			Application.LoadLevel(nextLevel);
		}
	}
}
