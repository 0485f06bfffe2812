/*
 * Shows a name field filled with Guest and a Play button that loads scene 1 and stores the entered
 * name under the playerName key.
 */
using UnityEngine;

public class NameEntry : MonoBehaviour {

	string playerName = "Guest";
	public GUISkin skinOfChoice;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI (){
		
		GUI.skin = skinOfChoice;
		
		GUI.Label(new Rect (0,0,Screen.width,50), "Please enter your name");
		playerName = GUI.TextField(new Rect(0,Screen.height/2 - 25, Screen.width, 50), playerName);
		if (GUI.Button(new Rect(0,Screen.height - 50, Screen.width, 50), "Play")){
			Application.LoadLevel(1);
			PlayerPrefs.SetString("playerName", playerName);
		} 
	}
}
