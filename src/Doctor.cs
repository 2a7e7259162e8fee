using System;
using UnityEngine;

/// <summary>
/// Player movement and pickups; every interaction is reported to the main camera by SendMessage, so
/// that camera must carry the receiving script.
/// </summary>
[System.Serializable]
public class Doctor : MonoBehaviour
{
	float moveSpeed=8; 
	float jumpSpeed=8; 
	float fallSpeed=10; 
	/// <summary>
	/// World height at which an upward jump stops and falling begins; reset to 5 above each
	/// landing.
	/// </summary>
	float jumpHeight; 
	int dir=1;

	bool grounded=true; 
	bool leftAllow=true; 
	bool rightAllow=true; 
	bool jumping;
	bool sonic; 
	/// <summary>
	/// Starts false; picking up the key lets the chest be opened.
	/// </summary>
	bool key=false; 
	bool foot=true;
	
    void Awake () {
		// Measured from the spawn height, so the first jump can rise 5 units above the start.
		jumpHeight = gameObject.transform.position.y + 5;
	}
	
	void Update () {
		
		//if you walk off a ledge or reach the jump height,
		//you are not grounded
		if (!foot && !jumping)
			grounded=false;
		// Stops the climb once the cap is reached even while w is held, because falling then takes
		// over.
		if (gameObject.transform.position.y >= jumpHeight)
			grounded=false;		

		//if you are not grounded, you are falling
		if (!grounded)
			{ApplyGravity();}

		
		//press a to move left
		if (Input.GetKey("a") && leftAllow==true) {
			
			//if you are not currently jumping
			//change direction and move to the left
			if (!jumping) {
				dir=-1; 
				ChangeDir();
			}
			
			//move the object to the left
			Vector3 pos = gameObject.transform.position;
			// Moves left whatever dir is, since dir keeps the facing from before a jump.
			pos.x = pos.x - (moveSpeed * Time.deltaTime);
			gameObject.transform.position = pos;
		}
		
		//press d to move right
		else if (Input.GetKey("d") && rightAllow==true) {
			//if you are not currently jumping
			//change direction and move to the right
			if (!jumping) {
				dir = 1;
				ChangeDir();
			}
			// Moves right by Vector3.right regardless of dir, like the left branch.
			gameObject.transform.position = transform.position + Vector3.right * moveSpeed * Time.deltaTime;
		}		
		
		//press w to jump
		if (Input.GetKey("w") && grounded==true) {
			Vector3 jumpPos = gameObject.transform.position;
			// Climb rate is frame-rate independent: 8 units per second while w is held and
			// grounded.
			jumpPos.y = jumpPos.y + (jumpSpeed*Time.deltaTime);
			gameObject.transform.position = jumpPos;
			jumping=true;
		}	
		
		// Letting go of w ends the jump at once, so a short tap gives a short hop.
		if (Input.GetKeyUp("w"))
			grounded=false;
	
	}
		
	void ApplyGravity()
	{
		Vector3 pos = gameObject.transform.position;
		pos.y = pos.y - (fallSpeed*Time.deltaTime);
		gameObject.transform.position = pos;
	}
	
	void ChangeDir()
	{
		// Only the x sign is set, so any other x scale on the object is replaced by exactly 1 or
		// -1.
		Vector3 scale = gameObject.transform.localScale;
		if (dir==-1)
		{
			scale.x = -1;
		}
		
		else
		{
			scale.x = 1;
		}
		gameObject.transform.localScale = scale;
	}

	
	
	void OnTriggerStay (Collider col) 
	{
	// Fires on every physics step while e is held inside a trigger, so each message can be sent
	// many times per press.
	if (Input.GetKey("e"))
	{
		if (sonic == true)
		{
			if (col.gameObject.tag == "FutureBoxOne")
			{
				Camera.main.SendMessage("SendBoxOne",SendMessageOptions.DontRequireReceiver);
			}
			
			if (col.gameObject.tag == "FutureBoxTwo")
			{
				// FutureBoxTwo and FutureBoxThree both send the same message.
				Camera.main.SendMessage("SendBlock2",SendMessageOptions.DontRequireReceiver);
			}
			
			if (col.gameObject.tag == "FutureBoxThree")
			{
				Camera.main.SendMessage("SendBlock2",SendMessageOptions.DontRequireReceiver);
			}
			
			if (col.gameObject.tag == "Oil")
			{
				Camera.main.SendMessage("TransferOil",SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if (key == true)
		{
			if (col.gameObject.tag == "Chest")
			{
				
				Camera.main.SendMessage("OpenChest",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
	
	void OnTriggerEnter (Collider col) 
	{ 
		// Touching the ground or any future box counts as landing and resets the jump cap from the
		// current height.
		if (col.collider.tag == "Ground" || col.gameObject.tag=="FutureBoxOne" || col.gameObject.tag=="FutureBoxTwo" || col.gameObject.tag == "FutureBoxThree")
		{
			foot = true;
			grounded = true;
			jumping = false;
			jumpHeight = gameObject.transform.position.y + 5;
		}
		
		// The side colliders block movement toward them until OnTriggerExit lets it go again.
		if (col.gameObject.tag=="Collider Right")
		{
			rightAllow=false;
		}
		
		if (col.gameObject.tag=="Collider Left")
		{
			leftAllow=false;
		}
		

		if (col.gameObject.tag=="sonic")
		{
			sonic = true;
			Camera.main.SendMessage("SonicAcquired",SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag=="key")
		{
			key = true;
			Camera.main.SendMessage("DestroyKey",SendMessageOptions.DontRequireReceiver);
		}
		
		if (col.gameObject.tag=="VictoryBox")
		{
			Camera.main.SendMessage("TimeLordVictorious",SendMessageOptions.DontRequireReceiver);
		}
	}

	
	void OnTriggerExit (Collider col) 
	{
		
		if (col.gameObject.tag=="Collider Right")
		{
			rightAllow=true;
		}
		
		if (col.gameObject.tag=="Collider Left")
		{
			leftAllow=true;
		}
		
		// Leaving a standing surface clears foot; Update then sets grounded false unless a jump is
		// in progress.
		if (col.gameObject.tag == "Ground" || col.gameObject.tag=="FutureBoxOne" || col.gameObject.tag=="FutureBoxTwo"|| col.gameObject.tag == "FutureBoxThree")
		{
			foot=false;
		}
	}
}
