/*
 * Starts the clockTicker clip on the AudioSource, and rClockStopper stops whatever that source is
 * playing.
 */
using UnityEngine;

public class TickerSoundEffect : MonoBehaviour {

	public AudioClip clockTicker;

	public void rClockTicker()
	{
		GetComponent<AudioSource>().clip = clockTicker;
		GetComponent<AudioSource>().Play();
	}

	public void rClockStopper()
	{
		GetComponent<AudioSource>().Stop();
	}
}
