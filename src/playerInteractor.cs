using UnityEngine;

[System.Serializable]
public partial class playerInteractor : MonoBehaviour {

	/*
	Handles camera properties
	*/
	public Transform view;
	
	/*
	Object to see if we're actually visible. May be different from player
	*/
	public Transform visibilityTest;
	
	/*
	Radius on where we can enter this thing
	*/
	public float enterDistance;
	
	/// <summary>
	/// Vertical offset applied to the health bar above this object.
	/// </summary>
	public float healthBarTranslation;
	
	/*
	Interactor things
	*/
	public bool isOccupied;
	private Transform player;
	public healthManager health;
	
	public void Start () {
		this.health = (healthManager) this.GetComponent(typeof(healthManager));
	}
	
	public void Update () {
		if(this.health.isAlive()) {
			if (this.isOccupied) {
				playerInsideEvent();
				updateViewPosition();
				
				// Check button stuff...
				if (Input.GetButtonDown("Enter"))
					exit();
			}
			else if (Input.GetButtonDown("Enter") && canBeEntered()) {
				enter();
			}
		}
		else {
			if (this.isOccupied) {
				((damageListener)GameObject.Find("Player(Clone)").GetComponent(typeof(damageListener))).getShot(100,this.transform);
			}
		// This runs every frame the object is dead, whether or not it is occupied.
		Destroy(this.gameObject);
		}
	}
	
	/*
	Just rotate
	*/
	public void updateViewPosition () {
		
		// Just roll with it
		this.view.RotateAround(
			this.transform.position,
			this.transform.up,
			Input.GetAxis("Mouse X"));
	}
	
	/* 
	Draws info on player when computing as well as health bars
	*/
	public void OnGUI () {
	
		// WorldToScreenPoint counts y from the bottom while GUI rects count from the top,
		// hence the flip.
		if(canBeEntered() && !isOccupied)
			GUIHandler.box(new Rect(
			view.camera.WorldToScreenPoint(transform.position).x,
			Screen.height - view.camera.WorldToScreenPoint(transform.position).y,30,30),"Z");
	
		if (this.health && this.health.isAlive() && this.isOccupied) {
			playerInsideGUIEvent();
		}
		
		// Handle HP stats when not inside
		if(this.visibilityTest.renderer.isVisible)
			GUIHandler.healthBar(health.getHealthRatio(),
				this.transform.position + Vector3.up * healthBarTranslation,true);
	}
	
	public void OnCollisionEnter(Collision collision) {
		// Other objects tagged Player that touch this one take 100 damage, credited to the player.
		if (collision.collider.name != "Player(Clone)" && 
			collision.collider.tag == "Player"){
				damageListener dl = (damageListener)collision.collider.GetComponent(typeof(damageListener));
				dl.getShot(100,GameObject.Find("Player(Clone)").transform);
		}
	}
	
	/*
	Returns whether an interaction is possible
	*/
	public bool canBeEntered() {
		// A player object named exactly "Player(Clone)" must exist, or Find returns null and this
		// throws.
		return (Vector3.Distance(GameObject.Find("Player(Clone)").transform.position,
					this.transform.position) < this.enterDistance);
	}
	
	/*
	Interactive events that take place
	*/
	protected virtual void playerInsideEvent () {
	}
	
	protected virtual void playerInsideGUIEvent() {
		
	}
	/*
	Setting up the entry
	*/
	private void enter () {
		
		// Hide the player, set up this thing
		this.toggle(true);
		this.isOccupied = true;
	}
	
	/* 
	Exiting unhides the player, resets the occupied variable, and allows 
	them to walk around the thing if wanted
	*/
	private void exit () {
	
		Vector3 playerPosition = GameObject.Find("Player(Clone)").transform.position;
		// On exit the player is lifted by enterDistance above its current height, so it does not
		// come out inside the vehicle.
		playerPosition.y = GameObject.Find("Player(Clone)").transform.position.y + enterDistance;
		GameObject.Find("Player(Clone)").transform.position = playerPosition;
		// Unhide the player, reset things
		this.toggle(false);
		this.isOccupied = false;
	}
}
