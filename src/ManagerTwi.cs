/*
 * Keeps this object horizontally near the object tagged Twilight, which is looked up once in
 * Awake. Each frame, if the target is more than 3 units to either side, this object steps toward
 * it at 8 units per second; this code never changes its height.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ManagerTwi : MonoBehaviour
{
	float camXOffset=3;
	float camYOffset=1;
	
	float camSpeed=8;
	float camUpSpeed=10;
	
	GameObject twi;

	void Awake ()
	{
		twi = GameObject.FindGameObjectWithTag("Twilight");
	}
	
	void Update () 
	{ 
		//camera stays over the rightside of twilight
		if (twi.transform.position.x > gameObject.transform.position.x + camXOffset)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = pos.x + (camSpeed*Time.deltaTime);
			gameObject.transform.position = pos;
		}
		
		//camera stays over the leftside of twilight
		if (twi.transform.position.x < gameObject.transform.position.x - camXOffset)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = pos.x - (camSpeed*Time.deltaTime);
			gameObject.transform.position = pos;
		}
	}
}
