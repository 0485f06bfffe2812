/*
 * Plays the win, lose or time-out clip on one AudioSource; each call replaces the current clip and
 * restarts playback.
 */
using UnityEngine;

public class WinLoseSoundEffects : MonoBehaviour {

	public AudioClip winAll, lose, timeOut;
	bool isClock;

	void Update()
	{
	}

	public void rWinAll()
	{
		GetComponent<AudioSource>().clip = winAll;
		GetComponent<AudioSource>().Play();
	}

	public void rLose()
	{
		GetComponent<AudioSource>().clip = lose;
		GetComponent<AudioSource>().Play();
	}

	public void rTimeOut()
	{
		GetComponent<AudioSource>().clip = timeOut;
		isClock = true;
		GetComponent<AudioSource>().Play();
	}
}
