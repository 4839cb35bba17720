using UnityEngine;

/// <summary>
/// Base disc behaviour: launch force, lift and spin while flying, damage on contact, and despawn
/// after landing.
/// </summary>
[System.Serializable]
public class frisbeeMotion : MonoBehaviour {
	
	/*
	Basic Driving Force & Other Vars
	*/
	public float lift;
	public float initialForce;
	public float damage;
	public float reloadTime;
	public float timeBeforeDespawn;
	
	//forehand variables
	public float forehandSpeedCoefficient;
	public float frisbeePowerupTime;
	public float startingAmmo;
	public float vehicleMultiplier;

	public int price;
	/*
	Transforms!
	*/
	public Transform combustTo;  //what do we turn into after collision?
	public Transform shooter;
	
	/*
	Initial method sets us in motion
	 */
	public virtual void Start () {
		this.transform.rigidbody.AddForce(this.transform.forward * initialForce);
	}
	
	public virtual void setForehand (float magnitude) {
		// A magnitude of 0.5 adds no extra force; 1.0 adds a full initialForce times the
		// coefficient, and below 0.5 the added force points backward.
		this.transform.rigidbody.AddForce(this.transform.forward * initialForce * forehandSpeedCoefficient * (magnitude - 0.5f) * 2);
		// Weak charges also cut lift, for example 0.25 halves it.
		if (magnitude <= 0.5f) lift *= (2 * magnitude);	
	}
	
	public virtual float getRadius () {
		return this.transform.localScale.x / 2 + 0.41f;
	}
	
	public virtual void FixedUpdate () {
		// Apply lift
		this.transform.rigidbody.AddForce(new Vector3(0,this.transform.up.y,0) * lift);
		// Spin scales with lift, so a disc that has hit something and lost its lift stops turning.
		this.transform.Rotate(new Vector3(0, lift* 3000 * Time.deltaTime, 0));
		
		// Check lifespan
		if (lift == 0)
			timeBeforeDespawn -= Time.deltaTime;
		// The despawn countdown only runs once lift is zero, which happens after the first
		// collision.
		if (timeBeforeDespawn < 0)
			kill();
	}
	
	public virtual void OnCollisionEnter ( Collision collision ) {

		// Stop lifting
		lift = 0;
		
		// Make Damage
		if (collision.collider.tag == "Player") { 
			damageListener dmg = (damageListener) collision.collider.GetComponent (typeof(damageListener));
			dmg.getShot((int) damage, this.shooter);
		}
		
		// Handle vehicles (only non-player)
		if (collision.collider.tag == "Vehicle") {
			// The vehicle's damageListener sits two levels above the collider that was hit.
			damageListener dmg = (damageListener) collision.collider.transform.parent.parent.GetComponent (typeof(damageListener));
			dmg.getShot( (int) (damage * vehicleMultiplier), this.shooter);
		}
		
		// Become a fireball if we hit a target
		if (combustTo) {
			Transform t = Instantiate(combustTo,this.transform.position,this.transform.rotation) as Transform;
			((fireDamageDealer)t.GetComponentInChildren(typeof(fireDamageDealer))).creator = this.transform;
			// The spawned fireball carries on at half the disc's speed.
			t.rigidbody.velocity = this.rigidbody.velocity / 2;
			
			// die
			kill();
		}
	}

	/*
	Basic kill function
	*/
	public virtual void kill () {
		Destroy(this.gameObject);
	}
}
