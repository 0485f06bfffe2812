/*
 * Moves the paddle from keyboard or touch input, keeps it within x of ±5.75, and handles the
 * stretch powerup. A mode 3 message widens the paddle through expand. FixedUpdate calls contract
 * once the five-second timer set by powerupModeAcceptor runs out.
 */
using UnityEngine;

public class PaddleScript : MonoBehaviour {

	public AudioClip openingClosingSound;
	public float sensitivity;
	float touchDeltaX;
	GameObject pSoundEffects;
	float laterTime;
	bool stretcherMode;

	void Awake ()
	{
		GetComponent<AudioSource>().clip = openingClosingSound;
		pSoundEffects = GameObject.Find("Powerup Sound Effects");

		// A saved PaddleSensitivity replaces the 0.03 default. Keys move the paddle 5 ×
		// sensitivity per fixed step, which is 0.15 units at the default.
		if ( PlayerPrefs.HasKey("PaddleSensitivity") )
		{
			sensitivity = PlayerPrefs.GetFloat("PaddleSensitivity");
		} else {
			sensitivity = 0.03f;
		}

	}

	void FixedUpdate()
	{
		if ( Input.GetButton("Left") ) { transform.Translate(-(sensitivity*5), 0, 0); }
		if ( Input.GetButton("Right") ) { transform.Translate(sensitivity*5,0,0); }

		// The clamp runs before the touch move, so a touch drag can carry x past ±5.75 until the
		// next fixed step clamps it back.
		if ( transform.position.x > 5.75f )
		{
			transform.position = new Vector3(5.75f, transform.position.y, transform.position.z);
		}
		if ( transform.position.x < -5.75f )
		{
			transform.position = new Vector3(-5.75f, transform.position.y, transform.position.z);
		}

		if ( Input.touchCount > 0 )
		{
			Touch touch1 = Input.GetTouch(0);
			if ( touch1.phase == TouchPhase.Moved )
			{
			 touchDeltaX = touch1.deltaPosition.x;
			transform.Translate(touchDeltaX * sensitivity, 0, 0);
			}
		}

		// The check is gated on stretcherMode, which contract clears, so contract runs once per
		// stretch.
		if (( Time.timeSinceLevelLoad > laterTime ) && (stretcherMode))
		{ contract(); }

	}

	void powerupModeAcceptor(int mode)
	{
		if ( mode == 3 )
		{
			// A second catch while stretched skips expand, so the widening never stacks. It only
			// moves laterTime to five seconds from now.
			if (!stretcherMode)
			{
			expand();
			}
			stretcherMode = true;
			laterTime = Time.timeSinceLevelLoad + 5.0f;
		}
	}

	void expand()
	{
		pSoundEffects.GetComponent<PowerupSoundEffects>().rExtender();
		GetComponent<Animation>()["ArmatureAction"].wrapMode = WrapMode.Once;
		GetComponent<Animation>()["ArmatureAction"].speed = 1.0f;
		GetComponent<Animation>().Play("ArmatureAction");
		GetComponent<AudioSource>().Play();

		GameObject.Find("Left Paddle").transform.localPosition += new Vector3(-0.45f, 0f, 0f);
		GameObject.Find("Right Paddle").transform.localPosition += new Vector3(0.45f, 0f, 0f);
		GameObject.Find("Mid Paddle").transform.localScale += new Vector3(1.1f, 0f, 0f);
	}

	void contract()
	{
		// Plays the expand animation backwards from time 1.0, and the offsets below undo those of
		// expand exactly.
		GetComponent<Animation>()["ArmatureAction"].time = 1.0f;
		GetComponent<Animation>()["ArmatureAction"].speed = -1.0f;
		GetComponent<Animation>().Play("ArmatureAction");
		GetComponent<AudioSource>().Play();

		stretcherMode = false;

		GameObject.Find("Left Paddle").transform.localPosition += new Vector3(0.45f, 0f, 0f);
		GameObject.Find("Right Paddle").transform.localPosition += new Vector3(-0.45f, 0f, 0f);
		GameObject.Find("Mid Paddle").transform.localScale += new Vector3(-1.1f, 0f, 0f);
	}
}
