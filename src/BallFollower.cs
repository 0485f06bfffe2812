/*
 * Keeps this object turned toward the object named "Ball" and moves it forward, speeding up while
 * farther than 3 units away and slowing down when closer.
 */
using UnityEngine;

public class BallFollower : MonoBehaviour {
	private Transform ballTransform;
	private float mountingSpeed;

void Awake(){
ballTransform = GameObject.Find("Ball").transform;
} // Awake()

void FixedUpdate(){
transform.LookAt(ballTransform);
if(ballTransform != null){
if(Vector3.Distance(ballTransform.position,transform.position) > 3){
// Speed grows by 0.001 per physics step until it passes 0.1.
if(mountingSpeed < .1)mountingSpeed += .001f;
transform.Translate(new Vector3(0f,0f,mountingSpeed));
}
else{
if(mountingSpeed > .0f)mountingSpeed -= .001f;
transform.Translate(new Vector3(0f,0f,mountingSpeed));
}
} // If ball exist
} // FixedUpdate()

} // BallFollower()
