using UnityEngine;

/// <summary>
/// Handles enemy death: counts the kill, spawns the ragdoll, and pays the player.
/// </summary>
[System.Serializable]
public class healthAI : MonoBehaviour {
	
	/*
	Simple transform that describes what to turn into: could be a fireball, dead body, whatever
	*/
	public Transform ragdoll;
	public float minViewDistance;
	
	/*
	Pointers
	*/
	private healthManager health;
	private Transform model;
	private AudioHandler audioStuff;

	// Use this for initialization
	public void Start () {
		
		// Get pointers
		health = (healthManager) this.GetComponent (typeof(healthManager));
		model = this.transform.Find("roothandle");
		audioStuff = (AudioHandler)this.GetComponent(typeof(AudioHandler));
	}
	
	// Update is called once per frame
	public void Update () {
		// If this enemy is dead, delete object, spawn ragdoll
		if(!((healthManager)this.GetComponent(typeof(healthManager))).isAlive()) {
			((gameHandler)GameObject.Find("Map").GetComponent(typeof(gameHandler))).gamemode.stats.kill();
			// Destroy is deferred until the end of the frame, so the calls after it still run on
			// this frame.
			Destroy(this.gameObject);
			Instantiate(ragdoll,this.transform.position,this.transform.rotation);
			audioStuff.playDeathNoise();
			// Each kill adds 15 to the balance.
			Global.balance += 15;
		}
	}
	
	public void OnGUI () {
		// The health bar is shown only when the model is on screen and within minViewDistance of
		// the camera.
		if (Camera.main != null && model.renderer.isVisible && 
		Vector3.Distance(Camera.main.transform.position,this.transform.position) < minViewDistance)
			GUIHandler.healthBar(health.getHealthRatio(),(this.transform.position + new Vector3(0,1.2f,0)),false);
	}
}
