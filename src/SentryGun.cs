/*
 * Turret logic that runs each frame. When the target is within attackRange and in clear line of
 * sight, the gun turns toward it and sends Fire to its own object once its aim is within
 * shootAngleDistance degrees. Start falls back to the object tagged Player.
 */
using System;

[Serializable]
public class SentryGun : global::UnityEngine.MonoBehaviour
{
	public float attackRange;

	public float shootAngleDistance;

	public global::UnityEngine.Transform target;

	public SentryGun()
	{
		this.attackRange = 30.0f;
		this.shootAngleDistance = 10.0f;
	}

	public virtual void Start()
	{
		// automatically target the player
		if (this.target == null)
		{
			if (global::UnityEngine.GameObject.FindWithTag("Player"))
				this.target = (global::UnityEngine.GameObject.FindWithTag("Player")).transform;
		}
	}

	public virtual void Update()
	{
		if (this.target == null)
		{
			return;
		}

		if (!this.CanSeeTarget())
		{
			return;
		}

		// Calculate A Rotation a step closer to the target and applies rotation to this object
		var targetPoint = this.target.position;
		var targetRotation = global::UnityEngine.Quaternion.LookRotation(targetPoint - this.transform.position, global::UnityEngine.Vector3.up);
		// Slerp by deltaTime times 2 eases the turn: at 60 fps each frame covers about 3.3 percent
		// of the remaining angle.
		this.transform.rotation = global::UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, global::UnityEngine.Time.deltaTime * 2.0f);
		// Calculate Forward Direction
		var forward = this.transform.TransformDirection(global::UnityEngine.Vector3.forward);
		var targetDir = this.target.position - this.transform.position;
		if ((global::UnityEngine.Vector3.Angle(forward, targetDir) < this.shootAngleDistance))
		{
			// Fire!!
			this.SendMessage("Fire");
		}
	}

	public virtual bool CanSeeTarget()
	{
		// The cheap distance check runs first, so far targets skip the linecast.
		if (global::UnityEngine.Vector3.Distance(this.transform.position, this.target.position) > this.attackRange)
		{
			return false;
		}
		global::UnityEngine.RaycastHit hit;
		// Linecast reports the first collider on the path, which must be the target's own
		// transform, so any object in between blocks sight.
		return global::UnityEngine.Physics.Linecast(this.transform.position, this.target.position, out hit) && hit.transform == this.target;
	}
}
