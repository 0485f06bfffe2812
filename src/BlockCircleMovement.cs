/*
 * Moves an object around a rectangle bounded by leftLimit, rightLimit, downLimit and upLimit, one
 * fixed step per physics tick. Whenever it crosses an edge, it is clamped back onto that edge and
 * turned a quarter turn. clockDir, set once in Start from isClockwise, flips the turning
 * direction.
 */
using UnityEngine;

public class BlockCircleMovement : MonoBehaviour {

	// BasicBlockMovement
	// Circular movement

	public float yFlyDirection;
	public float xFlyDirection = 1;
	public float xFlySpeed = 0.03f;
	public float yFlySpeed = 0.03f;
	public float rightLimit = 2;
	public float leftLimit = -2;
	public float upLimit = 8;
	public float downLimit = 6;

	public bool isClockwise = true;
	/// <summary>
	/// Stays 1 unless isClockwise is false, and must be settled in Start before the first physics
	/// tick.
	/// </summary>
	private float clockDir = 1;

	void Start () {

		if (!isClockwise) {

			clockDir = -1;
		}
	}


	void FixedUpdate () {

		//start values are set in the inspector through object properties

		transform.Translate (xFlySpeed * xFlyDirection, yFlySpeed * yFlyDirection, 0);

		if (transform.position.x > rightLimit) 
		{
			transform.position = new Vector3(rightLimit, transform.position.y, transform.position.z);
			xFlyDirection = 0;
			// With clockDir 1, the right edge sends the object down, the bottom sends it left, the
			// left edge sends it up and the top sends it right.
			yFlyDirection = -1 * clockDir;
		}

		if (transform.position.y < downLimit) 
		{
			transform.position = new Vector3(transform.position.x, downLimit, transform.position.z);
			xFlyDirection = -1 * clockDir;
			yFlyDirection = 0;
		}

		if (transform.position.x < leftLimit) 
		{
			transform.position = new Vector3(leftLimit, transform.position.y, transform.position.z);
			xFlyDirection = 0;
			yFlyDirection = 1 * clockDir;
		}

		if (transform.position.y > upLimit) 
		{
			transform.position = new Vector3(transform.position.x, upLimit, transform.position.z);
			xFlyDirection = 1 * clockDir;
			yFlyDirection = 0;
		}
	}
}
