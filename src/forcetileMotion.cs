using UnityEngine;

/// <summary>
/// Pushes enemies hit by this disc away along the flight direction, and nudges other rigidbodies it
/// strikes.
/// </summary>
[System.Serializable]
public class forcetileMotion : frisbeeMotion{

	// Some variables we need
	public float force;
	public float decelerationCoefficient;
	private Vector3 impactForce;
	private bool enemyPushing;
	private CharacterController enemyController;
	private Rigidbody enemyFrisbee;
	
	public override void OnCollisionEnter (Collision collision) {
		// Check if we hit an enemy
		var forcePush = new Vector3();
		enemyController = (CharacterController) collision.transform.GetComponent (typeof(CharacterController));
		if (enemyController != null)  {
			// Set up variables for the update function
			forcePush = this.transform.rigidbody.velocity;
			forcePush.Normalize();
			forcePush.y = 0;
			
			// The push accumulates across hits and is flattened to the ground plane, so an enemy
			// is shoved sideways, never lifted.
			impactForce += (forcePush.normalized * force) / Constants.ENEMY_MASS;
			enemyPushing = true;
		}
		else {
			enemyFrisbee = collision.rigidbody;
			if (enemyFrisbee != null) {
				// Bump their frisbee
				forcePush = this.transform.rigidbody.velocity;
				// Unlike the enemy branch, the vector is not normalized before y is zeroed, so the
				// later normalize gives a purely horizontal direction of unit length.
				forcePush.y = 0;
				
				enemyFrisbee.AddForce( (forcePush.normalized * force) / enemyFrisbee.mass);
			}
		}
	}
	
	public override void FixedUpdate () {
		// Check how long we've been alive, act accordingly
		base.FixedUpdate();
		
		if(enemyPushing && enemyController != null) {
			// Below a magnitude of 0.2 the push is too weak to move the enemy, so the Move call is
			// skipped.
			if ( !(impactForce.magnitude <= 0.2f) )
				enemyController.Move (impactForce * Time.deltaTime);
			
			// Update variables for next loop
			impactForce = Vector3.Lerp(impactForce, Vector3.zero, 0.1f * Time.deltaTime);
			// The disc slows every physics step while pushing and destroys itself once it drops
			// below 0.5 speed.
			this.transform.rigidbody.velocity = this.transform.rigidbody.velocity * decelerationCoefficient;
			if (this.transform.rigidbody.velocity.magnitude < 0.5f) 
				Destroy(this.gameObject);
		}
	}
}
