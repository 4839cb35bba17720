using UnityEngine;

[System.Serializable]
public partial class manageWeaponFiring : MonoBehaviour {
	
	public gameHandler game;
	private InventoryWeapon weapon;
	private healthManager health;
	private loadout inventory;
	private RespawnTimer respawnTimer;
	private bool gameOverNoisePlayed;
	private AudioHandler audioStuff;
	public Transform vehicle;
	
	//makes an inventory, populates it with default weapons, and sets the current weapon
	public void Start () {
		// The loadout's Awake has already filled weapons, so index 0 exists provided at least one
		// disc is assigned.
		inventory = (loadout) this.GetComponent(typeof(loadout));
		weapon = (InventoryWeapon) getInventoryWeapon(0);
		health = (healthManager) this.transform.parent.GetComponent(typeof(healthManager));
		// The respawn delay is passed as 4.
		respawnTimer = new RespawnTimer(4);
		
		// Pointer setup
		game = (gameHandler) GameObject.Find("Map").GetComponent(typeof(gameHandler));
		
		toggleControl(true);
		
		// Audio handling
		gameOverNoisePlayed = false;
		audioStuff = (AudioHandler)this.transform.parent.GetComponent(typeof(AudioHandler));
	}
	
	// Update is called once per frame
	public void Update () {
		// Read before isAliveUpdate overwrites it, so the death branch can tell whether death came
		// on this frame.
		bool wasAlive = health.wasAlive;
		// Toggle firing methods
		if(health.isAliveUpdate()) {
			if(this.vehicle == null) {
				if(Input.GetButtonDown("Fire1") && weapon.reloadTimer.canShoot() &&
				 weapon.ammoCounter.hasEnoughAmmo()) {
			
					// A left click throws at once, with no charge.
					shoot(weapon.weapon);
				}
				
				// Init backhand powerup if possible
				if(Input.GetButtonDown("Fire2") && weapon.reloadTimer.canShoot() &&
					weapon.ammoCounter.hasEnoughAmmo()) {
				
					// Pressing the right button starts the charge; holding it advances the timer,
					// and releasing it throws with that charge.
					weapon.powerupTimer.setOn(true);
				}
				// If it's been released in the timer state and the backhand timer is up, let's put it here
				// instead
				if(Input.GetButton ("Fire2") && weapon.reloadTimer.canShoot() && weapon.powerupTimer.activated) {
					weapon.powerupTimer.update();
				}
				if(Input.GetButtonUp("Fire2") && weapon.reloadTimer.canShoot() && weapon.powerupTimer.activated &&
					weapon.ammoCounter.hasEnoughAmmo()) {
				
					// Make the shot, setting the frisbee power
					frisbeeMotion fm = (frisbeeMotion) shoot(weapon.weapon).GetComponent(typeof(frisbeeMotion));
					// setForehand runs after Start has applied the base force, so the two forces
					// stack.
					fm.setForehand(weapon.powerupTimer.getValue());
					// Resetting the timer turns off the charge state, so the next right-button
					// press begins again at zero.
					weapon.powerupTimer.reset();
				}
				
				// Check if we're switching weapons...
				checkForWeaponSwitches();
			
				//reduce the cooldown timer
				weapon.reloadTimer.update();
			}
		} 
		else {
			// Toggle gameover sound
			if (!gameOverNoisePlayed) {
				audioStuff.playEndGame();
				gameOverNoisePlayed = true;
			}
				
			// If we should be quiet and respawn, allow us to go respawn...
			if (game.gamemode.shouldRespawn(this.transform)) {
				// Once the gamemode allows a respawn, the timer fills and the death screen shows
				// the Respawn button.
				respawnTimer.update();
			}
			// If this is our first death, let the server be over;
			// Survival mode will let us respawn, but other modes will do more here
			else if (wasAlive) {
				// Only the first frame after death ends the game, so endGame is not called again
				// on later frames.
				game.endGame(false);	
			}
		}
		
		//allow mouse control if we're alive and haven't finished the round
		toggleControl(health.isAlive() && !game.gamemode.isDone && this.vehicle == null);
	}
	
	//shoots out a prefab as if a bullet
	public Transform shoot (Transform frisbee) {
		Transform returnval;
	
		// Reset cool downs
		weapon.reloadTimer.takeShot();
		// Both the cooldown and the ammo count are spent before the disc is spawned.
		weapon.ammoCounter.takeShot();
		
		// make a clone of the frisbee with proper comp, shooter
		returnval = Instantiate(frisbee, 
			this.transform.position + this.transform.forward * (((frisbeeMotion)frisbee.GetComponent(typeof(frisbeeMotion))).getRadius()),
				this.transform.rotation) as Transform;
		// The disc inherits the player's movement velocity, so throwing while running adds speed.
		returnval.rigidbody.velocity = ((CharacterController)this.transform.parent.GetComponent(typeof(CharacterController))).velocity;
		((frisbeeMotion)returnval.GetComponent(typeof(frisbeeMotion))).shooter = this.transform;
		audioStuff.playFrisbeeToss();
		
		return returnval;
	}
	
	/*
	Method that respawns a player when instructed to by the gamemode
	*/
	public void respawn () {
		// The gamemode spawns a new player before this one is destroyed.
		game.gamemode.spawnPlayer();
		
		// set player destructor to delete itself
		Destroy(this.gameObject);
	}

	/*
	1-9 keys are weapon switching keys; each method that could instantiate this object must 
	enter the game from somewhere
	 */
	public void checkForWeaponSwitches () {
		// Keys 1 to 9 map to inventory indices 0 to 8.
		for (int i = 0; i < 9; i++) {
			if(Input.GetKeyDown((i+1).ToString())) {
				
				// check if we have this one, then switch
				if(((loadout) this.transform.GetComponent(typeof(loadout))).hasWeaponIndex(i)) {
					// Switching puts the old weapon on cooldown before the new one is picked up.
					weapon.reloadTimer.takeShot();
					weapon = (InventoryWeapon) getInventoryWeapon(i);	
				}
			}
		}
	}
	
	[Boo.Lang.DuckTyped]
	public object getInventoryWeapon (int i) {
		return inventory.weapons[i];
	}
	
	/*
	Tells the child classes to draw whatever is necessary in the HUD
	Only called when the player is alive, is still good...
	*/
	public void OnGUI () {
		// The death screen shows only when the gamemode allows a respawn; otherwise nothing is
		// drawn.
		if(health && health.isAlive()) {
			drawHUD();
		}
		else if (game.gamemode.shouldRespawn(this.transform)){
			drawDeathScreen();
		}
	}
	
	public void drawDeathScreen () {
		float amount = respawnTimer.getValue();
		
		// Draw a bar
		GUIHandler.progressBar(amount,GUIHandler.GUIColor,true);
		
		// The Respawn button appears only when the timer value reaches 1.
		if (amount >= 1) {
			if (GUI.Button(
			new Rect(Screen.width - 15 - GUIHandler.monotone.width,
					Screen.height - 60 - GUIHandler.monotone.height ,
					GUIHandler.monotone.width,
					30 ), "Respawn"))
					respawn();
		}
	}
	
	public void drawHUD () {
	
		// draw forehand bar if needed
		if (weapon.powerupTimer.activated) {
			GUIHandler.progressBar(weapon.powerupTimer.getValue(),GUIHandler.GUIColor,true);
		}
		
		//draw a health bar in the bottom left-hand corner
		GUIHandler.progressBar(health.getHealthRatio(), GUIHandler.healthColor,false);
		
		if (!this.vehicle) {
			//generic handling
			renderReticle(
				(int)(!weapon.powerupTimer.activated ? 128*weapon.reloadTimer.getValue() : 64), 
				GUIHandler.GUIColor);
		}
		
		//render ammo possession
		renderAmmo();
		
		//render current cash possession
		GUI.color = Color.grey;
		renderCash();
	}
	
	/*
	Simple reticle that scales with cooldown
	*/
	public void renderReticle (int width, Color color) {
		int width_x = Screen.width / 2 - width / 2;
		int width_y = Screen.height / 2 - width / 2;
		
		GUI.color = color;
		
		// make lines more visible when powering stuff up
		if (weapon.powerupTimer.activated) {
			Color temp = GUI.color;
			temp.a = 1.0f;
			GUI.color = temp;
		}
	
		//draws a scaling reticle
		GUI.DrawTexture(
			new Rect(
				width_x, 
				width_y, 
				width,
				width),
			!weapon.powerupTimer.activated ? GUIHandler.backhandReticle : GUIHandler.forehandReticle);
	}
	
	/* 
	Simple method that renders a column of frisbee icons to represent the number of
	shots that we have in our inventory
	*/
	public void renderAmmo() {
		if (weapon.ammoCounter.hasEnoughAmmo()) {
			GUI.color = Color.green;
			
			// Draw each little oval thing, but wrap around also
			int max = (weapon.ammoCounter.ammo <= 16) ? weapon.ammoCounter.ammo : 16;
			
			for (int i = 0; i < max; i++) {
				GUI.DrawTexture(new Rect(15 + 16*i,Screen.height-16*3-13,16,16),
						GUIHandler.frisbeeIcon);
			}
		}
		else {
			GUI.color = Color.red;
			// With no ammo a single red icon is shown.
			GUI.DrawTexture(new Rect(15,Screen.height-16*3-13,16,16),GUIHandler.frisbeeIcon);

		}
	}
	
	/*
	Another simple method that creates a grey box at the same position every time that contains player
	cash balance
	*/
	public void renderCash () {
		// The horizontal position works out to about 92 percent of the screen width.
		GUIHandler.box(new Rect(Screen.width / 32 * 29.5f,Screen.height-111,100,50),"#" + Global.balance.ToString());
	}
}
