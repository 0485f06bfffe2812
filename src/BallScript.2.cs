using UnityEngine;

//Parent Ball Object
//Controls an instance of the main ball with powerups
//Handles screen touch and physics movements

public class BallScript : MonoBehaviour {
	
	// Main Ball
	// Controlled by joystick gesture
	
	//Pause object direction in level end states

	public bool rPauseMe = false;
	
	public AudioClip normalHit;
	public AudioClip altHit;
	public AudioClip powerUpHit;
	
	// Initial velocity set at the beginning of each new level
	public float startSpeed = 0.1f;
	
	// Directional tracks on paddle collision physics
	private bool skewRightBump;
	private bool skewLeftBump;
	
	// For sending lives to mother ball
	private GameObject gameLogic;
	
	// For king of trailing images
	private GameObject trailBall;
	//Basic dynamic state for ball graphics
	private float xSpeed;
	private float ySpeed;

	//For determining which direction a ball is heading skewing x is limposed
	//As well as particle direction
	private float xVect = 0.075f;
	private float xComputeSpeed;
	
	//Skew direction used for particle dynamics
	private string xDirRef; 

	//Ball needs coordinates to compute end of screen to kick off destroy
	private GameObject ball;
	
	//Controlled by joystick
	private bool paddleSync;
	
	//Paddle physics direction bias - Reset to zero on start
	public float paddleBias = 0f;
	
	// For playing ball angle up and down on screen rotation of the parent
	public float ballRotationZ = 0.025f;
	
	//Access to the ball children objects
	private GameObject ballUpDown;
	private GameObject ballSides;
    
	//Initial ball towards the center and release of button
	private bool xInitPause = true;
	private float xInitVal = -0.075f;

	private bool ballInitStart = false;
    private bool ballInitStartOnce = false;
	
    private bool ballInitDelay;
    private float ballInitTimer;
    
	//For ball usage counter and bonus ball powerup
	//Is the same as the ball object's # index of how many
	//balls are in use instantiated from the object
	private int trailBallTemplateCount = 0;

	//Resets occur based on a ball touching the out of bounds zone. If ball
	//has fallen off screen boundary
	private bool ballReset = false;
	
	//To control hold down of the ball: solves remembering button touch pos first time
	private bool joyStickHold = false;
	
	//Life count for balls
	private int lifeCount;
	//Joystick hold times to return away from the ball to allow first touch state to refire
	//To continue movement instead of being disabled from return to zero which depreciates speed
	private float laterTime;
	private bool touchStart = false;
	
	//Input button positions
	private Vector3 touchPosition;
	
	
	
	/// Block Breaker mode
	//Power up effects on the ball
	private bool breakerMode;
	private float breakerEndTime;
	
	//For halting the ball if a touch event is pending
	private bool stopAll;

	//For inital setting of the ball position and direction during delay period
	private void Awake () {
		
		xSpeed = 0;
		ySpeed = 0;
        
        ball = GameObject.Find("Ball");
        ballUpDown = GameObject.Find ("Ball UpDown");
        ballSides = GameObject.Find ("Ball Sides");
    
    
	}


	void Start () {
		
		//Count paddle bounce with no slanted bias until paddle bumps
		paddleBias = 0f;

		trailBall = GameObject.Find("Template-Trail Ball");
		lifeCount = 5;
		
		gameLogic = GameObject.Find("Main Camera"); //send ball data to GameLogic

		
	}



	//"Pausing" the ball stops it's progress completely at most all it's functions
	
	//This is for motion
	//Manages pausing between levels or within ball state, does not effect powerups
	
	private void rPause() {
		rPauseMe = true;
	}
	
	private void rResume() {
		rPauseMe = false;
	}
	
	
	void FixedUpdate() {
        
		if (ballInitStart) {
            
            //Spawn effect
            if(ballInitStartOnce){
            
                ballInitStartOnce = false;
                
                PowerupSoundEffects soundEffect = GameObject.Find ("Powerup Sound Effects").GetComponent<PowerupSoundEffects>();
                
                soundEffect.rLifeChange();
            
                GameObject ghostBall = GameObject.Find ("Template-Ghost Ball"); //Easy to change
                
                // Basic ball spawn birthing effect
                GameObject instance = Instantiate(ghostBall, new Vector3(GameObject.Find("Paddle").transform.position.x,-1.8f,0), Quaternion.Euler (0, 0, 0)) as GameObject;
                
	            instance.GetComponent<GhostBallScript>().enabled = true;
                
            }
            if(ballInitDelay){
    		 transform.position = new Vector3(transform.position.x, -1.8f, transform.position.z);
    		 transform.rotation = new Quaternion(0f,0f,0,0);
    		 
    		 if (Time.time > ballInitTimer + 2){
    		    
     	        ballInitDelay = false;
    		 }
		}
		}

		
		

		
		//Control direction of the ball with power up back-end
		//Check for power up status breaker mode first

		
		if (breakerMode) {
			
			//This ball's child trigger gets changed to a new ball
			
			// child management
			ballSides.GetComponent<Collider>().enabled = true;
			ballUpDown.GetComponent<Collider>().enabled = false;
			
			//Set maximum possible area for damage sphere
			transform.localScale = (new Vector3(10.0f, 0.5f, 0.5f));
			
			
		} else {


			// child position
			ballSides.transform.eulerAngles = new Vector3((transform.rotation.eulerAngles.x), (transform.rotation.eulerAngles.y), 90);	
		}
		
		// Used for pausing active ball state at user pause, won't work at other times
		if (rPauseMe) {
			
			// Seal the velocity states at zero for ball type to stop
			xSpeed = 0;
			ySpeed = 0;
			
		}
		
		
		//Halt the ball if there is an active touch event in play that is overriding velocity directions
		if (stopAll) {
			
			xSpeed = 0;
			ySpeed = 0;	
		}
		
		
		// Paddle sends a message for the ball to change direction

		//Right Bumper
		if (skewRightBump) {
			transform.Rotate (0, 0, ballRotationZ +.2f);

		}

		
		//Left Bumper
		if (skewLeftBump) {
			transform.Rotate (0, 0, -ballRotationZ -.2f);
		}
		

		// travel :  -2.325094  2.531519
		
		
		// bias the x direction by a paddle touch
		if (!rPauseMe) {
			transform.Translate (xSpeed + paddleBias,ySpeed,0);
		}
		
		
		//Direction tracking is bit hacky: needs addressed for pointer movement
		//Technically, the ball is a pointer that changes direction without touch
		//describing a direction the ball will go towards in direction vectors a pointer beam
		//The ball is a wasteful object
		//Vector difference is just a creative way of mimicing a grv field
		//Direction of x : translate x * up down reverse if positive or negative
		if (xSpeed > 0) {
			
			xComputeSpeed = xSpeed + xVect;
		} else {
			
			xComputeSpeed = xSpeed - xVect;
		}
		
		
        //Drop it when it's out of screen bounds
		if (((transform.position.y < -.91f) || (transform.position.y > 4f))) {
			transform.position = new Vector3((transform.position.x),-14,0);
			rPauseMe = true;
		}

		if ((transform.position.x < 0)) {
			transform.position = new Vector3((transform.position.x + (xComputeSpeed * 2)), transform.position.y,0);
		}

		if ((transform.position.x > 0)) {
			transform.position = new Vector3((transform.position.x + (xComputeSpeed * 2)), transform.position.y,0);
		}

		
		// Control release of the trail ball
		if (!joyStickHold) {
		
			// do logic of letting go based on screen touch done in parent ball
			// do a ball trail based on speed out of 8 possible levels
			// make itself an object at speed level and destroy off what is not needed
			// first iteration will be a single fire set
			
			
			//Only instantiate if in play, not bonus ball
			if (ballReset == false) {
				
				//Do not create unless viewable
				if (((transform.position.y < 3.9283) && (transform.position.y > -1)) && ((transform.position.x < 1.90446) && (transform.position.x > -2.06178))) {
				
				// Create a trail object ball based on on the current ball's state
				GameObject newTrail = (Instantiate(trailBall,transform.position,transform.rotation) as GameObject); //a trail
				
				// Add to object by calling a component
				newTrail.AddComponent<BallTrailScript> ();
				
				}
			}
		}

	}
	
	private void BallDirection(bool[] goXgoY) {
		//Flip y of x false and y true
		if (goXgoY[0]) {
			xSpeed = -xSpeed;
			
			//Need ONLY ONE RUN Here OR the vector doubles , needs frames, do second check
			//Positive # for right, negative for left: Sets skew direction of a vector
			xVect = -xVect;
		}
		if (goXgoY[1]) {
			ySpeed = -ySpeed;
			
			//Need ONLY ONE RUN Here OR the vector doubles , needs frames, do second check
		}
		
		//Reference the particle as well
		if (xSpeed < 0) {
			xDirRef = "left";
		} else {
			xDirRef = "right";
			
		}


        //Alternate wall bump sound
		if (Random.value > 0.5) {
			
			this.GetComponent<AudioSource>().clip = normalHit;	
			
		} else {
			
			this.GetComponent<AudioSource>().clip = altHit;
			
		}
		
		this.GetComponent<AudioSource>().Play ();
	}

	//Initialized here it's odd, but works and is better than Start as it loads
	
	private void PaddleBump () {
		skewRightBump = false;
		skewLeftBump = false;
        
        PowerupSoundEffects  soundEffect = GameObject.Find ("Powerup Sound Effects").GetComponent<PowerupSoundEffects>();
        
        this.GetComponent<AudioSource>().clip = powerUpHit;
        this.GetComponent<AudioSource>().Play ();
        soundEffect.rBounce8Bit();

	}

	// Side bumps are 5 degrees, up and downs are up to 20 for fast tangential movement
	private void RightBump () {
		
		// Bumpers currently are triggered by static objects attached to
		// the including ball, inner bumper smaller than outer bumper is skewed
		if (xDirRef == "right") {
			
			skewRightBump = true;
			skewLeftBump = false;
		}
		
		// Circular bump reverses inner circular bump needed to fire
		if (xDirRef == "left") {
		
			if (skewLeftBump == false) {
				
				skewRightBump = false;
				skewLeftBump = true;
			
			} else {
				
				skewRightBump = false;
				skewLeftBump = false;
				xSpeed = -xSpeed;
		
				//Positive # for right, negative for left: Sets skew direction of a vector
				xVect = -xVect;
				
				
				}
		}
	}
	
	
	
	private void LeftBump () {
		
		// Bumpers currently are on the x axis of the ball with a 2 degree
		// offset to force paddle bounce vectors 
		// Circular bump reverses inner circular bump
		if ((xDirRef == "right")) {
			
			
			if (skewLeftBump == false) {
				
				skewRightBump = false;
				skewLeftBump = true;
			
			} else {
				
				skewRightBump = false;
				skewLeftBump = false;
				xSpeed = -xSpeed;

				//Positive # for right, negative for left: Sets skew direction of a vector
				xVect = -xVect;
			}
		}
		
		//Immediate left always fires
		if (xDirRef == "left") {
			
			skewRightBump = true;
			skewLeftBump = false;
			
		}
	}

    //Balls init and handle the Up and Down mechanics of the game touches
	void Update () {
		
		if (ballInitStart) {
		
    		if (transform.position.y > 3.9283) {
    			if (!ballInitDelay) {
    			    
                    ballInitTimer = Time.time;
                    ballInitDelay = true;
                }
                
                
       		}
    
     		//Launch ball based on initial screen touch: move towards middle
    		if (xInitPause) {
                
    			
    			if ((Input.touchCount > 0) || (Input.GetMouseButtonDown (0))) {
    				
    				// Inital direction and speed state attained
    				xInitVal = 0.025f;	
    				xInitPause = false;
    			}		
    		}
    		
    		//After ball stop, start the launch down
    		if (ballInitDelay) {
		
    			ySpeed = -startSpeed;
    			xSpeed = xInitVal;
        	}

		}

		// ****** Not using a trigger, using position to determine 

		//Check for hold down on joystick
		if (transform.position.y < -13) {
			
			if (((Input.touchCount > 0) || (Input.GetMouseButtonDown (0))) && (!joyStickHold)) {
				
				//Begin gameplay by sending to gamelogic
				//Begin touch to re-start ball else block bump causes ball to initiate
				ballInitStartOnce = true;
				ballInitStart = true;
				
			}
		}

		
		/// touch ball from resting at bottom center and enable for play

		//Use inital false for ball to wait at the center before launching down
		//This is an O button trigger so that Android does not trigger ball reset on resume
		//From the entry screen
        if (ballInitStart) {
    		if (transform.position.y < -13) {
    			
    			// send message to the gameobject a ball trail for an efffect
    			if (((Input.touchCount > 0) || (Input.GetMouseButtonDown (0))) && (!joyStickHold)) {
    				
    				// Pause while initial user touch
    				joyStickHold = true;
    				
    				
    				// Disable ball reset touch for user is not in control
    				ballReset = false;
    				
    				// reset the skew value
    				skewLeftBump = false;
    				skewRightBump = false;
    				
    		    }
    		}
		}
	}
	
	
	//Needs to be FixedUpdate because that's the physics update frame in the context of 
	//of the logic engine, not the same speed as the regular one
	private void LateUpdate () {
		
		//Called from code below to do second iteration of joystick start
		//Added extra tracking of touchstart for erogenous states that have been an issue
		if (touchStart && !rPauseMe) {
			
			//Position detected for ball once inside levels
			if (transform.position.y < 3.9283) {
				
				touchPosition = Input.mousePosition;
#if UNITY_ANDROID
				if (Input.touchCount > 0) {

					touchPosition = Input.GetTouch(0).position;	
				}
#endif

				
				//While holding the position, disable ball return reset
				if (((Input.touchCount > 0) || (Input.GetMouseButton (0))) && (joyStickHold)) {
				
					
					//Reset temporarily happens here
					if (ballReset == false) {
						
						//Find direction
						ySpeed = (touchPosition.y - Screen.height/2) * (1.9234f / Screen.height); // * top of screen 
						xSpeed = (touchPosition.x - Screen.width/2) * (2.1607091f / Screen.width); // right side of screen
						
						
						//Max speed - SEGFAULT due to if a bug of bounce bugs out on touch position
						//Since it's a touch, I can be arbitrary if I want as well
						//Stay within the level
						if (xSpeed > 0.3f) {
						
							xSpeed = 0.3f;
						}
					
						if (xSpeed < -0.3f) {
						
							xSpeed = -0.3f;
						}
						
						//Max speed can't hit a block and penetrate through, better design accepted
						if (ySpeed > 0.5f) {
							ySpeed = 0.5f;
						}
						
						//Max speed can't hit a block and penetrate through
						if (ySpeed < -0.5f) {
							ySpeed = -0.5f;
						}
					}
					
				}
			}
		}
	}


	//When we are out of bounds, the ball resets
	void OnTriggerEnter (Collider other) {

		
		//Control Triggers for live set up else, a message from Ball side triggers a change
		if (!breakerMode) {
		
			//Out of bounds reset
			if (other.name == "Out of Bounds") {
			
				ySpeed = 0;
				xSpeed = 0;
				rPauseMe = true;
				
				// Hide ball
				ball.layer = 2;
				transform.position = new Vector3((transform.position.x),-14,0);
				
				ballReset = true;
				touchStart = false;
				
				lifeCount -= 1;
				
				//End game
				if (lifeCount == 0) {
					
					ballInitStart = false;
				}
				
				
				gameLogic.SendMessage("BallLives",lifeCount);
				
			}
		}
      
        rPauseMe=false;
    
    
	}
	
	//Adds a life and reports the count to the game logic
	void AddLife () {
		
		lifeCount += 1;
		
		gameLogic.SendMessage("BallLives",lifeCount);

	}
	
	
	void powerupModeAcceptor (int mode) {
		
		if (mode == 1) {
			
			//This is the block breaker mode
			breakerMode = true;
			
			//Time is set for 7 seconds beyond the game's current load
			breakerEndTime = Time.timeSinceLevelLoad + 7f;
		}
	}


	
	void Destroyed () {
		Debug.Log ("Begin game message recieved by ball from level dimensions");
	}
	

}
