using UnityEngine;

/// <summary>
/// Tracks hit points, and plays the game-over music when the player's health runs out.
/// </summary>
[System.Serializable]
public class healthManager : MonoBehaviour {
	
	public int maxHealth;
	public int health;
	private Transform lastSource;
	private AudioHandler audioStuff;
	private AudioSource djAudioStuff;
	public bool wasAlive;

	/*
	Method called when the Script is instantiated, effectively the constructor
	*/
	// Use this for initialization
	public void Start () {
		//health bar variables
		health = maxHealth;
		this.wasAlive = true;
		audioStuff = (AudioHandler)this.GetComponent(typeof(AudioHandler));
		djAudioStuff = (AudioSource) GameObject.Find("DJOfAudio").GetComponent(typeof(AudioSource));
	}
	
	/*
	Method takes in hit data from damageListener, and modulates object's health accordingly
	*/
	public void dealDamage (int amount, Transform source) {
		health -= amount;
		lastSource = source;
		audioStuff.playHurtNoise();
	}
	
	/*
	Handle normal health getting
	*/
	public float getHealthRatio () {
		if (health <= 0)
			return 0;
		// The cast to float keeps this from becoming integer division, so 50 out of 100 gives 0.5.
		return (float) health/maxHealth;
	}
	
	//heals the object if possible
	public void heal (int amount) {
		// Healing is capped at 100 whatever maxHealth is set to.
		if (health + amount <= 100)
			health += amount;
		else
			health = 100;
	}
	
	//check given health variable
	public bool isAlive () {
		if (Global.godMode && this.transform.gameObject.name.StartsWith("Player")) 
			return true;
		else
			return (health > 0);
	}
	public bool isAliveUpdate()
	{
		if(Global.godMode && this.transform.gameObject.name.StartsWith("Player")) {
			this.wasAlive = true;
			return true;
		}
		else
		{
			// wasAlive holds the previous state, which lets callers spot the frame on which a
			// death happened.
			this.wasAlive = (health > 0);
			if(health < 1 && this.transform.name == "Player(Clone)")
				djAudioStuff.Play ();
			return (health > 0);
		}
	}
}
