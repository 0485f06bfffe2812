using UnityEngine;

/// <summary>
/// Child trigger of the ball that reports vertical bounces and paddle hits to the parent ball by
/// SendMessage, and gates block damage.
/// </summary>
public class BallVertical : MonoBehaviour {

	//directional ball indicator
	private bool[] ballDirection;
	
	//ball is a parent of the child trigger
	private GameObject ball;
	
	/// <summary>
	/// Minimum seconds between two damage messages to blocks; at 0.1, a second block touched within
	/// 0.1 s takes no damage from this trigger.
	/// </summary>
	public double wait = 0.1;
	private double futureTime;
	
	//Power up effects on the ball
	private bool breakerMode;
	private float laterTime;
	

	private void Awake () {
		ballDirection = new bool[2];
		// The parent must exist when Awake runs, so this component only works on a child object.
		ball = transform.parent.gameObject;
	}

	private void OnTriggerEnter (Collider other) {
		
		if (!breakerMode) {
			
			ballDirection[0] = false;
			// Element 0 flips x and element 1 flips y, so this asks the ball to reverse only its
			// vertical speed.
			ballDirection[1] = true;
			ball.SendMessage ("BallDirection",ballDirection);
			
		} else {
			
			//Breaker mode always bounces off of non-indestructibles
			if (other.tag == "Always Block") {
				
				ballDirection[0] = false;
				ballDirection[1] = true;
				ball.SendMessage ("BallDirection",ballDirection);
			}
			
			
		}
		
		//Paddle bounce for up and down direction
		//All messages are sent to the parent object
		if (other.name == "Mid Paddle") {
			
			ball.SendMessage ("PaddleBump");
		}
		
		if (other.name == "Right Paddle") {
			
			ball.SendMessage ("RightBump");
		}
		
		if (other.name == "Left Paddle") {
			
			ball.SendMessage ("LeftBump");
		}
	
		
		// Block direct damage sent via trigger message in lieu of ball physics bounce
		// Prevent unusual bounce mode work around for obvious lack of physics blockbounce
		if (other.name == "Block" && Time.time > futureTime) {
			
			// Only arms the block; the block itself decides on damage in its own trigger handler.
			other.SendMessage ("damageAcceptor");
			futureTime = (Time.time + wait);
		}
		
	}
	
	void Update () {
		
		//After power up time runs, return block breaker mode to false
		if (breakerMode == true) {
			
			// Uses time since level load, so the 5 second window restarts cleanly with each scene.
			if (Time.timeSinceLevelLoad > laterTime) {
				
				breakerMode = false;
			}	
		}	
	}
	
	
	void powerupModeAcceptor (int mode) {
		
		if (mode == 1) {
			
			//This is the block breaker mode
			breakerMode = true;
			
			//Time is set for 5 seconds beyond the game's current load
			laterTime = Time.timeSinceLevelLoad + 5f;
		}
	}
}
