/*
 * Moves a character left and right with the arrow keys, lets it rise while "up" is held up to a
 * fixed height, and otherwise moves it down at a constant speed. Trigger callbacks track whether
 * it stands on a Ground or Box, block movement into wall triggers, and pass interactions to the
 * main camera by SendMessage. Update reads the flags that those callbacks set: grounded, foot and
 * jumping.
 */
using UnityEngine;
	[System.Serializable]
public class Twilight : MonoBehaviour {
	
	private float moveSpeed = 8;
	private float jumpSpeed = 8;
	private float fallSpeed = 10;
	/// <summary>
	/// Top of the current jump, 7 units above the last landing height; Update stops the rise once
	/// this is reached.
	/// </summary>
	private float jumpHeight;
	private int dir = 1;
	private bool grounded = true;
	private bool leftAllow = true;
	private bool rightAllow = true;
	private bool jumping;
	private bool foot = true;
	private bool oil = false;

	public virtual void  Awake (){
		jumpHeight = gameObject.transform.position.y + 7;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Walking off a ledge clears foot without a jump, which starts a fall; during a jump
		// grounded is left alone so the rise can go on.
		if(foot == false && jumping == false)
			grounded = false;
		if(gameObject.transform.position.y >= jumpHeight)
			grounded = false;
		
		if(grounded == false){
			ApplyGravity();
		}
		
		
		// Only moves when no wall trigger is blocking the left side.
		if((Input.GetKey("left")) && leftAllow == true){
			// Facing changes only while not jumping, so steering in the air keeps the sprite's
			// direction.
			if(jumping == false){
				dir = -1;
				ChangeDir();
			}
			Vector3 pos = gameObject.transform.position;
			pos.x = pos.x - (moveSpeed * Time.deltaTime);
			gameObject.transform.position = pos;
		}
		else if((Input.GetKey ("right")) && rightAllow == true){
			if(jumping == false){
				dir = 1;
				ChangeDir();	
			}
			gameObject.transform.position = gameObject.transform.position + Vector3.right * (moveSpeed * Time.deltaTime);
		}
		
		// Rises at 8 units per second against a fall of 10; at 60 fps that is about 0.13 up per
		// frame, so reaching jumpHeight takes under a second of holding.
		if((Input.GetKey("up")) && grounded == true){
			Vector3 pos = gameObject.transform.position;
			pos.y = pos.y + (jumpSpeed * Time.deltaTime);
			gameObject.transform.position = pos;
			jumping = true;
		}		
		
		// Letting go of "up" ends the rise at any height, so a short tap gives a low jump.
		if (Input.GetKeyUp("up"))
			grounded = false;
	
	}//End update
	
	
	public virtual void  ApplyGravity (){
		Vector3 pos = gameObject.transform.position;
		pos.y = pos.y - (fallSpeed * Time.deltaTime);
		gameObject.transform.position = pos;
	}
	
	public virtual void  ChangeDir (){
		// Sets scale.x to exactly -1 or 1, replacing any other x scale the object had.
		if(dir == -1){
			Vector3 scale = gameObject.transform.localScale;
			scale.x = -1;
			gameObject.transform.localScale = scale;
		}
		else{
			Vector3 scale = gameObject.transform.localScale;
			scale.x = 1;
			gameObject.transform.localScale = scale;
			
		}
	}
	
	public virtual void  OnTriggerStay ( Collider col  ){
		// Runs on each physics step while inside the trigger, so holding space can send the same
		// message many times.
		if(Input.GetKey("space")){	
			if(col.gameObject.tag == "sonic")
				Camera.main.SendMessage("TransferSonic", SendMessageOptions.DontRequireReceiver);
			if(col.gameObject.tag == "PastLeverOne")
				Camera.main.SendMessage("PastLeverOne", SendMessageOptions.DontRequireReceiver);
			if(col.gameObject.tag == "PastLeverTwo")
				Camera.main.SendMessage("DrawBridge", SendMessageOptions.DontRequireReceiver);						
			if(col.gameObject.tag == "Final Lever")
				Camera.main.SendMessage("FinalLever", SendMessageOptions.DontRequireReceiver);	
			if(col.gameObject.tag == "key")
				Camera.main.SendMessage("TransferKey", SendMessageOptions.DontRequireReceiver);
			// The Fix lever responds only after an Oil trigger has set oil.
			if(oil == true){
				if(col.gameObject.tag == "Fix")
					Camera.main.SendMessage("OilLever", SendMessageOptions.DontRequireReceiver);
			}
		}		
	
	}
	
	public virtual void  OnTriggerEnter ( Collider col  ){
		if(col.collider.tag == "Ground" || col.gameObject.tag == "Box"){
			foot = true;
			grounded = true;
			jumping = false;
			// Re-bases the jump cap on the landing height, so each jump again allows 7 units of
			// rise.
			jumpHeight = gameObject.transform.position.y + 7;
			
		}
		if(col.gameObject.tag == "Collider Right"){
			rightAllow = false;		  
		}
		
		if(col.gameObject.tag == "Collider Left"){
			leftAllow = false;
		}
		
		if(col.gameObject.tag == "Oil"){
			oil = true;
			Camera.main.SendMessage("OilAcquired", SendMessageOptions.DontRequireReceiver);
		}
		if(col.gameObject.tag == "TARDIS")
			Camera.main.SendMessage("Allonsy", SendMessageOptions.DontRequireReceiver);
		
	}
	
	public virtual void  OnTriggerExit ( Collider col  ){
	 if(col.gameObject.tag == "Collider Right"){
			rightAllow = true;
	  }		
	 if(col.gameObject.tag == "Collider Left"){
			leftAllow = true;
	  }
	 // Leaving ground or a box clears foot.
	 if(col.gameObject.tag == "Ground" || col.gameObject.tag == "Box"){
		foot = false;		
		}
	}

	public virtual void  Main (){
	}
}
