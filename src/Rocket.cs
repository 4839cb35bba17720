using System;

[Serializable]
[global::UnityEngine.RequireComponent(typeof(global::UnityEngine.Rigidbody))]
public class Rocket : global::UnityEngine.MonoBehaviour
{
	public global::UnityEngine.GameObject explosion;
	
	public float timeOut;

	public Rocket()
	{
		this.timeOut = 3.0f;
	}

	public virtual void Start()
	{
		// Kill After X Seconds
		this.Invoke("Kill", this.timeOut);
	}

	/// <summary>
	/// The explosion's up axis follows the surface normal at the first contact point.
	/// </summary>
	public virtual void OnCollisionEnter(global::UnityEngine.Collision collision)
	{
		// Get The First Contact
		var contact = collision.contacts[0];
		// Calculate The Rocket's Rotation
		var impactRotation = global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.up, contact.normal);
		// Create The Explosion
		global::UnityEngine.Object.Instantiate(this.explosion, contact.point, impactRotation);
		// Good Bye Rocket
		this.Kill();
	}

	/// <summary>
	/// Kill runs on timeout or impact. Detaching lets the smoke child outlive the rocket, and
	/// turning emission off lets its particles fade rather than keep spawning.
	/// </summary>
	public virtual void Kill()
	{
		// Detach Smoke
		var smoke = this.GetComponentInChildren(typeof(global::UnityEngine.ParticleEmitter)) as global::UnityEngine.ParticleEmitter;

		if (smoke)
		{
			smoke.emit = false;
		}

		// Leave Smoke Alone
		this.transform.DetachChildren();
		// Now Destroy The Rocket
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
