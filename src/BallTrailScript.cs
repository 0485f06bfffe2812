/*
 * Fades a trail copy by lowering its material alpha 0.025 per physics step, then destroys it; from
 * alpha 1 that takes about 40 steps.
 */
using UnityEngine;

public class BallTrailScript : MonoBehaviour {

	private float aniTrans;
	private Color currentColor;

void Start(){
aniTrans = GetComponent<Renderer>().material.color.a;
currentColor = GetComponent<Renderer>().material.color;
}

void FixedUpdate(){
GetComponent<Renderer>().material.color = new Color(currentColor.r,currentColor.g,currentColor.b,aniTrans);
if(aniTrans > 0)aniTrans -= .025f;
else {aniTrans = 0; Destroy( gameObject );}
}

}
