/*
 * Fades the object's alpha in as Ball nears. When a ball collider enters its trigger, it lights
 * the emission and then fades it out.
 */
using UnityEngine;

public class ProximityVis : MonoBehaviour {
		
	GameObject ballObject;
	float vectorDistance;
	float resultantTrans;
	float currentTime;
	bool marked;
	float glow;
	bool ghost;

	void Awake () 
	{
		ballObject = GameObject.Find("Ball");
	}
	
	void Update ()
	{	
		if ( ballObject != null )
		{
		vectorDistance = Vector3.Distance ( ballObject.transform.position, transform.position);
		}

		// Alpha is 0.6 / distance, clamped to 1 and set to 0 below 0.1. At 1.2 units it is 0.5, at
		// 0.3 it caps at 1, and at 7 (0.086) it is 0.
		if (vectorDistance != 0)
		{
		 resultantTrans = 0.6f/vectorDistance;
		}
		if ( resultantTrans > 1 ) 
		{
			resultantTrans = 1;
		}
		if ( resultantTrans < 0.1 )
		{
			resultantTrans = 0;
		}
		
		if (!marked)
		{
			GetComponent<Renderer>().material.color = new Color(1, 1, 1, resultantTrans);
		} else {
			GetComponent<Renderer>().material.color = new Color(1, 1, 1, glow);
		}

		// One second after a hit, glow drops 0.01 per frame, about 100 frames from 1 or 34 from
		// 0.33. Then marked clears and proximity alpha returns.
		if ( marked && !ghost && Time.timeSinceLevelLoad > currentTime + 1.0f)
		{
			GetComponent<Renderer>().material.SetColor("_Emission", new Color(0, 0, glow));
			glow-=0.01f;

			if (glow < 0 )
			{
				glow = 0f;
				marked = false;
			}
		}

		if ( marked && ghost && Time.timeSinceLevelLoad > currentTime + 1.0f)
		{
			GetComponent<Renderer>().material.SetColor("_Emission", new Color(glow, glow, glow));
			glow-=0.01f;
			
			if (glow < 0 )
			{
				glow = 0f;
				marked = false;
			}
		}
	}

	void OnTriggerEnter (Collider other) {
		
		if (( other.name == "Ball Sides" ) || ( other.name == "Ball UpDown" ) || ( other.name == "Ghost Ball Sides" ) || ( other.name == "Ghost Ball UpDown" ))
		{ 
			currentTime = Time.timeSinceLevelLoad;
			marked = true;
			
			// vectorDistance comes from the last Update. A hit within 3 units of Ball glows blue
			// at full strength, and any farther hit glows a dimmer grey.
			if (vectorDistance < 3.0f)
			{
				//regular ball
				glow = 1f;
				GetComponent<Renderer>().material.SetColor ("_Emission", new Color(0, 0, glow));
				ghost = false;
			} else { 
				//ghost ball
				glow = 0.33f;
				GetComponent<Renderer>().material.SetColor ("_Emission", new Color(glow, glow, glow));
				ghost = true;
			}

		}
	}
}
