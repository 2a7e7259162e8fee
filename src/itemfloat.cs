/*
 * Moves the object back and forth between its spawn position and the inspector-set topFloat at
 * 0.05 units per frame, not scaled by frame time.
 */
using UnityEngine;
	[System.Serializable]
public class itemfloat : MonoBehaviour {
	
	private Vector3 bottomFloat;
	public Vector3 topFloat;
	private float speed = 0.05f;
	private bool bottomHit = true;

	public virtual void  Awake (){
		bottomFloat = gameObject.transform.position;//Position that the item spawns at
	}

	public virtual void  Update (){
		if(bottomHit == true){
			// MoveTowards stops exactly on the target, so this check passes and the direction
			// turns on the frame after arrival.
			if(gameObject.transform.position == topFloat)
				bottomHit = false;
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, topFloat, speed); 
		}
		else{
			if(gameObject.transform.position == bottomFloat)
				bottomHit = true;
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, bottomFloat, speed);
		}
	}

	public virtual void  Main (){
	}
}
