using UnityEngine;

// Destroyed Block GameObject Script - sets forward motion and jump off initial velocity and disintegration path

public class DestroyedBlockScript : MonoBehaviour {
	
	/// <summary>
	/// Falling, spinning, fading debris left behind when a block is destroyed.
	/// </summary>
	private float randomRotX;
	private float randomRotY;
	private float randomRotZ;
	private int acc;
	// block rotation of 75 degrees in a random direction
	private int bRot = 75;
	private float aniTrans = 0.75f;
	

	// Use this for initialization
	void Start () {
		// Rotate block with a random direction on each axis
		if (Random.value > 0.5f) {
			// Each axis spins at plus or minus 75 degrees per second, chosen independently.
			randomRotX = bRot;
		} else {
			randomRotX = -bRot;
		}

		if (Random.value > 0.5f) {
			randomRotY = bRot;
		} else {
			randomRotY = -bRot;
		}

		if (Random.value > 0.5f) {
			randomRotZ = bRot;
		} else {
			randomRotZ = -bRot;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// Accelerate the downward acceleration
		if (acc < 10) {
			// Fall speed rises by one unit per second each physics tick up to a cap of 10.
			acc++;
			} else {
				acc = 10;
			}
		
		if (aniTrans > 0f) {
			// Alpha drops 0.015 per physics tick from 0.75, so about 50 ticks before the piece is
			// destroyed.
			aniTrans -= 0.015f;
		} else {
			aniTrans = 0f;
			Destroy(gameObject,0);
		}
		GetComponent<Renderer>().material.color = new Color (1f,1f,1f, aniTrans);

		transform.Rotate(randomRotX * Time.deltaTime, randomRotY * Time.deltaTime,randomRotZ * Time.deltaTime);
		transform.Translate(new Vector3(0,-1,0) * acc * Time.deltaTime, Space.World);
		
	}
}
