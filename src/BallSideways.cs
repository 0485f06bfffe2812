/*
 * A trigger child of the ball that asks its parent to reverse horizontal speed on contact, and
 * that forwards paddle and block hits by object name. During breaker mode, which
 * powerupModeAcceptor(1) starts and Update ends after 5 s, only objects tagged "Always Block"
 * cause a reversal.
 */
using UnityEngine;

public class BallSideways : MonoBehaviour {

bool[] ballDirection;

double futureTime;
public double wait = .1;
GameObject ball;
bool breakerMode;
float laterTime;

void Awake(){
ballDirection = new bool[2];//xDir,yDir
ball = transform.parent.gameObject;
} // Awake()

void OnTriggerEnter(Collider other){
if(!breakerMode){
ballDirection[0] = true; ballDirection[1] = false;
ball.SendMessage("BallDirection",ballDirection);
}else if(other.tag == "Always Block"){
ballDirection[0] = true; ballDirection[1] = false;
ball.SendMessage("BallDirection",ballDirection);
	}
if(other.name == "Mid Paddle"){
	ball.SendMessage("PaddleBump");
}
if(other.name == "Right Paddle"){
ball.SendMessage("RightBump");
}
if(other.name == "Left Paddle"){
ball.SendMessage("LeftBump");
}
// Damage messages to objects named Block are spaced at least wait seconds apart by Time.time.
if(other.name == "Block"){ if(Time.time > futureTime){
other.SendMessage("damageAcceptor");
futureTime = Time.time + wait;}
}// If this is the block
} // OnTriggerEnter()

void Update(){
	if(breakerMode){
		if(Time.timeSinceLevelLoad > laterTime){
		breakerMode = false;}
		}
} // Update()

void powerupModeAcceptor(int mode){
if(mode == 1){ // breaker ball
	breakerMode = true;
	laterTime = Time.timeSinceLevelLoad + 5f; // number of seconds to extend the power mode
	}
}
}
