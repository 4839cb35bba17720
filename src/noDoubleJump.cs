using UnityEngine;

/*
SCRAPPED CLASS - MOTION SCRIPTS NOW HAVE dodash TO ACHIEVE THIS FUNCTIONALITY
*/
[System.Serializable]
public class noDoubleJump : MonoBehaviour {
	
	/*
	Jump again variable with tweakable cooldown
	 */
	public float jumpInterval;
	private float timeBeforeNextJump;
	private bool couldJump;
	
	/*
	Disable by default
	*/
	public void Start () {
		// madHops sets a fixed jump height of 50.
		if (Global.madHops)
			((CharacterMotor)this.GetComponent(typeof(CharacterMotor))).jumping.baseHeight = 50f;
			
		//disable by default
		timeBeforeNextJump = 0;
		couldJump = true;
	}
	
	public void Update () {
		if(!canJump())
			timeBeforeNextJump -= Time.deltaTime;
		else if (Input.GetButtonDown("Jump")) {
			timeBeforeNextJump = jumpInterval;
		}
		
		((CharacterMotor)this.GetComponent(typeof(CharacterMotor))).jumping.enabled = couldJump;
		couldJump = canJump();
	}
	
	//Check whether it can jump or not
	public bool canJump () {
		// A jump is allowed once the countdown reaches zero or goes below it.
		return (timeBeforeNextJump <= 0);
	}
}
