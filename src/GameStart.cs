/*
 * Loads the main menu scene at index mainMenuLocation as soon as it starts.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {
	public int mainMenuLocation;
	void Start () {
		Application.LoadLevel(mainMenuLocation);
	}
	
}
