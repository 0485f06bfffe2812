/*
 * Keeps a child renderer hidden until delay seconds after the level loads, then shows it and plays
 * the named animation once. A clip follows 0.8 seconds later.
 */
using UnityEngine;

public class AnimationPlayDelay : MonoBehaviour {
	
	public float delay = 0.1F;
	public string animationName;
	public AudioClip slideSnap;
	public GameObject subObj;
	
	bool played;
	bool soundPlayed;
	
	void Awake (){
		subObj.GetComponent<Renderer>().enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		GetComponent<Animation>()[animationName].wrapMode = WrapMode.Once;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!played && Time.timeSinceLevelLoad > delay){
			subObj.GetComponent<Renderer>().enabled = true;
			GetComponent<Animation>().Play(animationName);
			played = true;
		}
		
		// The flags make each step fire once; with the default delay of 0.1 the clip starts just
		// after 0.9 seconds.
		if(!soundPlayed && Time.timeSinceLevelLoad > delay + 0.8F){
			GetComponent<AudioSource>().clip = slideSnap;
			GetComponent<AudioSource>().Play ();
			soundPlayed = true;
		}
		
	}
}
