using System;

[Serializable]
public class RocketLauncher : global::UnityEngine.MonoBehaviour
{
	public global::UnityEngine.Rigidbody projectile;
	
	public float initialSpeed;
	
	public float reloadTime;
	
	public int ammoCount;
	
	private float lastShot;

	public RocketLauncher()
	{
		this.initialSpeed = 20.0f;
		this.reloadTime = 0.5f;
		this.ammoCount = 20;
		// Starting at -10 lets the first shot fire at once, since Time.time is never below -9.5.
		this.lastShot = -10.0f;
	}

	public virtual void Fire()
	{
		// Fires only when more than reloadTime seconds have passed since the last successful shot.
		if (!((global::UnityEngine.Time.time <= (this.reloadTime + this.lastShot))))
		{
			// Rocket Ready To Fire 
			if (this.ammoCount > 0)
			{
				// Create A Clone Of The Projectile
				var instantiatedProjectile = (global::UnityEngine.Rigidbody) UnityEngine.Object.Instantiate(this.projectile, this.transform.position, this.transform.rotation);
				// Add Velocity To The Projectile
				instantiatedProjectile.velocity = this.transform.TransformDirection(new UnityEngine.Vector3(0, 0, this.initialSpeed));
				// Ignore Collisions Between The Missle And Character Controller UPDATE: USED ROOT INSTEAD OF PARENT
				global::UnityEngine.Physics.IgnoreCollision(instantiatedProjectile.collider, this.transform.root.collider);
				// Reload time and ammo are spent only when a rocket actually spawns.
				this.lastShot = global::UnityEngine.Time.time;
				// Decrement Ammo
				this.ammoCount=this.ammoCount-1;
			}
		}
	}
}
