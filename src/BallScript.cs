/*
 * Moves the ball each physics step and holds it above the paddle until launch. It also tracks
 * lives, skew and timed powerups. Trigger children call BallDirection, PaddleBump, RightBump and
 * LeftBump through SendMessage, and the speeds and skew flags those set are read by the next
 * FixedUpdate. Lives come from PlayerPrefs and are reported to "Main Camera" as a "BallLives"
 * message. powerupModeAcceptor starts a mode with one shared 5 second timer, and powerupEnding
 * clears expired modes at the end of each unpaused step.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {

public float startSpeed = .1f; 
public AudioClip normalHit;
public AudioClip altHit;
public float errorDelay = .05f;
/// <summary>
/// While true, FixedUpdate skips movement, launch, life loss and powerup expiry.
/// </summary>
public bool rPauseMe; // make sure to set false !!!!
public GUITexture startButton;
public GUIStyle invisiButton;

private int ballLives;
private float xSpeed;
private float ySpeed;
/// <summary>
/// Every flip negates this together with xSpeed, so it keeps the opposite sign to xSpeed (starting
/// -0.1 against +0.075).
/// </summary>
private float xVect = .075f;
private bool skewRightBump;
private bool skewLeftBump;
private bool hitOnce;
private GameObject gameLogic;
private GameObject midPaddle;
private GameObject paddle;
private GameObject trailBall;
private GameObject pSoundEffectsObject;
/// <summary>
/// Set only in BallDirection, so it is null until the first reflection and RightBump and LeftBump
/// do nothing before then.
/// </summary>
private string xDirRef;
private Color originalCol;
private PowerupSoundEffects pse;
private bool breakerMode;
private bool slowMode;
private bool speedMode;
private float laterTime;
private float lastSideHitTime;
private float lastVertHitTime;

private float elevationOverPaddle = 1.2f;

void Awake(){
if(PlayerPrefs.HasKey("BallCount"))
ballLives = PlayerPrefs.GetInt("BallCount");
else {ballLives = 3; PlayerPrefs.SetInt("BallCount",3);} // set one if not there
hitOnce = false;
//Set parent objects
gameLogic = GameObject.Find("Main Camera");
midPaddle = GameObject.Find("Mid Paddle");
paddle = GameObject.Find("Paddle");
trailBall = GameObject.Find("Template-Trail Ball");
pSoundEffectsObject = GameObject.Find("Powerup Sound Effects");
pse = pSoundEffectsObject.GetComponent<PowerupSoundEffects>();
// A TempBalls value, when present, overrides the BallCount read above.
if(PlayerPrefs.HasKey("TempBalls")){
ballLives = PlayerPrefs.GetInt("TempBalls");
}
gameLogic.gameObject.SendMessage("BallLives",ballLives);
// Starts moving left and up in local space, startSpeed units per physics step.
xSpeed = -startSpeed;
ySpeed = startSpeed;
originalCol = trailBall.GetComponent<Renderer>().material.color;
} // Awake()

void FixedUpdate(){
if(!rPauseMe){
if(!slowMode && !speedMode){
if(!skewLeftBump && !skewRightBump)transform.Translate(xSpeed,ySpeed,0);
// With xSpeed -0.1 and xVect 0.075, a left skew moves -0.035 across and 0.11 up (steeper), and a
// right skew moves about -0.152 across and 0.077 up (flatter).
if(skewLeftBump && !skewRightBump)transform.Translate((xSpeed * 1.1f) + xVect,(ySpeed * 1.1f),0);
if(!skewLeftBump && skewRightBump)transform.Translate((xSpeed / 1.3f) - xVect,(ySpeed / 1.3f),0);
// Both flags set at once are cleared and the ball moves unskewed.
if(skewLeftBump && skewRightBump){
skewLeftBump = false;
skewRightBump = false;
transform.Translate(xSpeed,ySpeed,0);}
}
// Slow mode halves each component before the same skew factors; powerupModeAcceptor never leaves
// slow and speed both set, so one of the three blocks runs.
if(slowMode){
if(!skewLeftBump && !skewRightBump)transform.Translate(xSpeed / 2,ySpeed / 2,0);
if(skewLeftBump && !skewRightBump)transform.Translate(((xSpeed /2) * 1.1f) + xVect,(ySpeed /2 * 1.1f),0);
if(!skewLeftBump && skewRightBump)transform.Translate(((xSpeed /2) / 1.3f) - xVect,(ySpeed /2) / 1.3f,0);
if(skewLeftBump && skewRightBump){
skewLeftBump = false;
skewRightBump = false;
transform.Translate(xSpeed/2,ySpeed/2,0);}
}
if(speedMode){
if(!skewLeftBump && !skewRightBump)transform.Translate(xSpeed * 1.5f,ySpeed * 1.5f,0);
if(skewLeftBump && !skewRightBump)transform.Translate((xSpeed * 1.5f * 1.1f) + xVect,(ySpeed * 1.5f * 1.1f),0);
if(!skewLeftBump && skewRightBump)transform.Translate((xSpeed * 1.5f / 1.3f) - xVect,(ySpeed * 1.5f / 1.3f),0);
if(skewLeftBump && skewRightBump){
skewLeftBump = false;
skewRightBump = false;
transform.Translate(xSpeed * 1.5f,ySpeed * 1.5f,0);}
}
// Before launch the ball is snapped 1.2 units above the paddle after moving, which undoes this
// step's movement.
if(!hitOnce) transform.position = new Vector3(paddle.transform.position.x,paddle.transform.position.y + elevationOverPaddle,paddle.transform.position.z);
	
if(Input.GetButton("Start") && !hitOnce){
	hitOnce = true;
}
if(hitOnce){
// Each launched step leaves a copy of the trail template, which BallTrailScript fades and
// destroys.
GameObject newTrail = Instantiate(trailBall, transform.position, transform.rotation) as GameObject;
//Add the script
newTrail.AddComponent<BallTrailScript>();}
// Below y -15 a life is lost and hitOnce cleared, so the next step puts the ball back on the
// paddle; speeds and direction are kept.
if(transform.position.y < - 15){ // need a bit of prediction to make sure it gets under the paddle
hitOnce = false;
ballLives --;
gameLogic.gameObject.SendMessage("BallLives",ballLives);
skewRightBump = false;
skewLeftBump = false;
}
powerupEnding();
}// if(paused!)
} // FixedUpdate()

void OnGUI(){
	// Invisible full-width button starting about 75% down the screen, one tenth of its height
	// tall; it launches like the Start button.
	if(GUI.Button(new Rect(0,Screen.height / 1.33f,Screen.width,Screen.height / 10),"",invisiButton)){
		hitOnce = true;
		}
} // OnGUI()

/// <summary>
/// goXgoY[0] requests a horizontal reversal and goXgoY[1] a vertical one; each axis ignores
/// requests within errorDelay seconds of its last accepted flip, so near-simultaneous triggers do
/// not undo each other.
/// </summary>
void BallDirection(bool[] goXgoY){
// Error time catcher for slow version of the game, if needed
if(lastSideHitTime + errorDelay < Time.time){
if(goXgoY[0]){
xSpeed = -xSpeed;
xVect = -xVect;
lastSideHitTime = Time.time;
}
}
if(lastVertHitTime + errorDelay < Time.time){
if(goXgoY[1]){
ySpeed = -ySpeed;
lastVertHitTime = Time.time;
}
}
// Refreshed on every call, even when no flip was accepted.
if(xSpeed < 0){
xDirRef = "left";
}
else xDirRef = "right";

if(Random.value > .5)GetComponent<AudioSource>().clip = normalHit;
else GetComponent<AudioSource>().clip = altHit;
GetComponent<AudioSource>().Play();
} // BallDirection()

/// <summary>
/// Half the time a centre paddle hit removes any skew.
/// </summary>
void PaddleBump(){
	if(Random.value > .5){
	 skewRightBump = false;
	 skewLeftBump = false;
	}
} // PaddleBump()

/// <summary>
/// Moving right, this gives a right skew; moving left, the first hit gives a left skew and a second
/// while left-skewed reverses horizontal direction and clears skew.
/// </summary>
void RightBump(){
if(xDirRef == "right"){skewRightBump = true; skewLeftBump = false;}
if(xDirRef == "left"){
 if(!skewLeftBump){
	 skewRightBump = false; skewLeftBump = true;
 }
	else {skewRightBump = false; skewLeftBump = false; xSpeed = -xSpeed; xVect = -xVect;}
 }
} // RightBump()

void LeftBump(){
// Mirror of RightBump with the directions swapped.
if(xDirRef == "right"){
 if(!skewLeftBump){
		skewRightBump = false; skewLeftBump = true;
 }
	else {skewRightBump = false; skewLeftBump = false; xSpeed = -xSpeed; xVect = -xVect;}
}
if(xDirRef == "left"){skewRightBump = true; skewLeftBump = false;}
} // LeftBump()

/// <summary>
/// Saves the raised count to TempBalls but sends no BallLives message; the camera object hears the
/// new count on the next lost life.
/// </summary>
void AddLife(){
ballLives ++;
PlayerPrefs.SetInt("TempBalls",ballLives);
} // AddLife()

void SaveBalls(){
PlayerPrefs.SetInt("TempBalls",ballLives);
}//SaveBalls()

/// <summary>
/// Only modes 1, 2 and 4 are handled. Each resets laterTime to now plus 5 s, so a new powerup also
/// extends a running one, and breaker mode can run alongside slow or speed.
/// </summary>
void powerupModeAcceptor(int mode){
switch(mode){
	case 1: // breaker ball
		pse.rBreakerBall();
		breakerMode = true;
		laterTime = Time.timeSinceLevelLoad + 5f; // number of seconds to extend the power mode
		trailBall.GetComponent<Renderer>().material.color = new Color(1.0f,0,0,originalCol.a);
		break;
	case 2: // slow ball
		pse.rSlowBall();
		slowMode = true;
		speedMode = false;
		laterTime = Time.timeSinceLevelLoad + 5f; // number of seconds to extend the power mode
		trailBall.GetComponent<Renderer>().material.color = new Color(0f,1f,0,originalCol.a);
		break;
	case 4: // increase speed ball
		pse.rSpeedBall();
		speedMode = true;
		slowMode = false;
		laterTime = Time.timeSinceLevelLoad + 5f; // number of seconds to extend the power mode
		trailBall.GetComponent<Renderer>().material.color = new Color(1.0f,1f,0f,originalCol.a);
		break;
	}
} // powerupModeAcceptor()

/// <summary>
/// All modes share laterTime, so they end in the same step and the trail template gets originalCol
/// back.
/// </summary>
void powerupEnding(){
	if(breakerMode){
		if(Time.timeSinceLevelLoad > laterTime){
			trailBall.GetComponent<Renderer>().material.color = originalCol;
		breakerMode = false;}
		}
	if(slowMode){
		if(Time.timeSinceLevelLoad > laterTime){
			trailBall.GetComponent<Renderer>().material.color = originalCol;
		slowMode = false;}
		}
if(speedMode){
		if(Time.timeSinceLevelLoad > laterTime){
			trailBall.GetComponent<Renderer>().material.color = originalCol;
		speedMode = false;}
		}
} // powerupEnding()

} // BallScript()
