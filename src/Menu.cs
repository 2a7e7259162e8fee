/*
 * Draws a title and two buttons on each GUI pass: Quit exits, and Start loads the scene named
 * sandbox.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	void OnGUI()
	{
		GUI.Label(new Rect(300, 300, 200, 25), "Time in Chaos");
		if (GUI.Button(new Rect(600, 400, 100, 25), 
				"Quit"))
			Application.Quit();
		if (GUI.Button(new Rect(400, 400, 100, 25), 
				"Start"))
			Application.LoadLevel("sandbox");
	}	
}
