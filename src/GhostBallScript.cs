using UnityEngine;

//Ghost ball: an extra self-moving ball spawned by a power up

public class GhostBallScript : MonoBehaviour {
	
	public AudioClip normalHit;
	public AudioClip altHit;
	
	//Halts the ghost ball at level end states
	public bool stop;
	
	//Basic dynamic state for ball movement
	private float xSpeed;
	private float ySpeed;
	
	// Directional tracks on paddle collision physics
	private bool skewRightBump;
	private bool skewLeftBump;
	
	// For trailing images
	private GameObject trailBall;
	
	//Skew direction
	private string xDirRef;
	
	//Last bounce times, repeated bounces inside the delay are ignored
	private float lastSideHitTime;
	private float lastVertHitTime;
	
	public float startSpeed = 0.1f;
	/// <summary>
	/// Seconds in which a repeated bounce on the same axis is ignored, so overlapping triggers
	/// don't flip it back.
	/// </summary>
	public float errorDelay = 0.05f;
	
	//Positive # for right, negative for left: Sets skew direction of a vector
	private float xVect = 0.075f;
	

	private void Awake () {
		
		trailBall = GameObject.Find ("Template-Ghost Trail Ball");
		
		//Tagged so the game logic can stop all ghost balls
		gameObject.tag = "Ghost Balls";
		
		// Starts moving up and to the left at startSpeed per physics tick.
		xSpeed = -startSpeed;
		ySpeed = startSpeed;
	}
	
	
	void FixedUpdate () {
		
		if (!stop) {
			
			//Straight movement
			if (!skewLeftBump && !skewRightBump) {
				transform.Translate (xSpeed, ySpeed, 0);
			}
			
			//Left skew speeds the ball up
			if (skewLeftBump && !skewRightBump) {
				// Left skew moves 10 percent faster plus a sideways xVect; 0.1 becomes 0.11 on
				// each axis.
				transform.Translate (xSpeed * 1.1f + xVect, ySpeed * 1.1f, 0);
			}
			
			//Right skew slows the ball down
			if (!skewLeftBump && skewRightBump) {
				// Right skew moves 1.3 times slower and shifts xVect the other way; 0.1 becomes
				// about 0.077.
				transform.Translate (xSpeed / 1.3f - xVect, ySpeed / 1.3f, 0);
			}
			
			//Both skews cancel out
			if (skewLeftBump && skewRightBump) {
				skewLeftBump = false;
				skewRightBump = false;
				transform.Translate (xSpeed, ySpeed, 0);
			}
			
			// Create a trail object ball based on the current ball's state
			GameObject newTrail = (Instantiate(trailBall,transform.position,transform.rotation) as GameObject);
			newTrail.AddComponent<BallTrailScript> ();
			
			//Destroy when fallen off the screen
			if (transform.position.y < -15f) {
				Destroy (gameObject,0);
			}
		}
	}
	
	
	private void BallDirection (bool[] goXgoY) {
		
		//Flip x
		if (lastSideHitTime + errorDelay < Time.time && goXgoY[0]) {
			xSpeed = -xSpeed;
			// xVect follows the sign of xSpeed so skew pushes the way the ball travels.
			xVect = -xVect;
			lastSideHitTime = Time.time;
		}
		
		//Flip y
		if (lastVertHitTime + errorDelay < Time.time && goXgoY[1]) {
			ySpeed = -ySpeed;
			lastVertHitTime = Time.time;
		}
		
		if (xSpeed < 0) {
			// Heading string read by the paddle edge handlers below.
			xDirRef = "left";
		} else {
			xDirRef = "right";
		}
		
		//Alternate wall bump sound
		if (Random.value > 0.5f) {
			
			this.GetComponent<AudioSource>().clip = normalHit;
			
		} else {
			
			this.GetComponent<AudioSource>().clip = altHit;
		}
		
		this.GetComponent<AudioSource>().Play ();
	}
	
	
	private void PaddleBump () {
		
		//Randomly clear the skew
		if (Random.value > 0.5f) {
			skewRightBump = false;
			skewLeftBump = false;
		}
	}
	
	
	private void RightBump () {
		
		if (xDirRef == "right") {
			
			skewRightBump = true;
			skewLeftBump = false;
		}
		
		if (xDirRef == "left") {
			
			if (!skewLeftBump) {
				
				skewRightBump = false;
				skewLeftBump = true;
				
			} else {
				
				skewRightBump = false;
				skewLeftBump = false;
				// A second hit on the same skew reverses x and clears both skews.
				xSpeed = -xSpeed;
				xVect = -xVect;
			}
		}
	}
	
	
	private void LeftBump () {
		
		if (xDirRef == "right") {
			
			if (!skewLeftBump) {
				
				skewRightBump = false;
				skewLeftBump = true;
				
			} else {
				
				skewRightBump = false;
				skewLeftBump = false;
				xSpeed = -xSpeed;
				xVect = -xVect;
			}
		}
		
		if (xDirRef == "left") {
			
			skewRightBump = true;
			skewLeftBump = false;
		}
	}
	
	
	//Called by the game logic at level end
	private void rStop () {
		// Only stops movement and the trail; the ball object stays.
		stop = true;
	}
}
