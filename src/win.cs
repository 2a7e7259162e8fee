/*
 * Shows a win label and a Quit button that closes the application.
 */
using UnityEngine;

	[System.Serializable]
public class win : MonoBehaviour {
		
		public virtual void  OnGUI (){
		GUI.Label( new Rect(300,300,200,25), "Yay you win!");

		if( GUI.Button( new Rect(400,400,100,25), "Quit"))
			Application.Quit();
		}



	public virtual void  Main (){
	}
}
