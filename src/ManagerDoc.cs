using System;
using UnityEngine;

[System.Serializable]
public class ManagerDoc : MonoBehaviour
{
	/// <summary>
	/// The player may drift 3 units either side of the camera before it starts to follow.
	/// </summary>
	float camXOffset=3;
	float camYOffset=1;
	
	float camSpeed=8;
	float camUpSpeed=10;
	
	GameObject doctor;

	void Awake ()
	{
		// Found once at startup; an object tagged Doctor must exist in the scene.
		doctor = GameObject.FindGameObjectWithTag("Doctor");
	}
	
	void Update () 
	{ 
		//camera stays over the rightside of the doctor
		if (doctor.transform.position.x > gameObject.transform.position.x + camXOffset)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = pos.x + (camSpeed*Time.deltaTime);
			gameObject.transform.position = pos;
		}
		
		//camera stays over the leftside of the doctor
		if (doctor.transform.position.x < gameObject.transform.position.x - camXOffset)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = pos.x - (camSpeed*Time.deltaTime);
			gameObject.transform.position = pos;
		}
		
		//camera stays over the top of the doctor
		if (doctor.transform.position.y > gameObject.transform.position.y + camYOffset)
		{
			Vector3 pos = gameObject.transform.position;
			pos.y = pos.y + (camUpSpeed*Time.deltaTime);
			gameObject.transform.position = pos;
		}

	}
}
