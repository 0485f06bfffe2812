/*
 * Each method plays one powerup clip on the object's single AudioSource, swapping the clip and
 * restarting playback, which cuts off any clip still sounding.
 */
using UnityEngine;

public class PowerupSoundEffects : MonoBehaviour {

	public AudioClip speedBall, slowBall, breakerBall, extender, ghostBall;

	public void rSpeedBall()
	{
		GetComponent<AudioSource>().clip = speedBall;
		GetComponent<AudioSource>().Play();
	}

	public void rSlowBall()
	{
		GetComponent<AudioSource>().clip = slowBall;
		GetComponent<AudioSource>().Play();
	}

	public void rBreakerBall()
	{
		GetComponent<AudioSource>().clip = breakerBall;
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// PaddleScript.expand calls this when the stretch powerup widens the paddle.
	/// </summary>
	public void rExtender()
	{
		GetComponent<AudioSource>().clip = extender;
		GetComponent<AudioSource>().Play();
	}

	public void rGhostBall()
	{
		GetComponent<AudioSource>().clip = ghostBall;
		GetComponent<AudioSource>().Play();
	}
}
