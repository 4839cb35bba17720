/*
 * Applies one burst on spawn. Every rigidbody within explosionRadius gets explosion force and a
 * distance-scaled ApplyDamage message; then any particle emitter runs for half a second, and the
 * object is destroyed explosionTime seconds after that.
 */
using System;
using System.Collections;

[Serializable]
public class RigidbodyExplosion : global::UnityEngine.MonoBehaviour
{
	public float explosionRadius;

	public float explosionPower;

	public float explosionDamage;

	public float explosionTime;

	public RigidbodyExplosion()
	{
		this.explosionRadius = 5.0f;
		this.explosionPower = 10.0f;
		this.explosionDamage = 100.0f;
		this.explosionTime = 1.0f;
	}

	public virtual global::System.Collections.IEnumerator Start()
	{
		var explosionPosition = this.transform.position;
		var colliders = UnityEngine.Physics.OverlapSphere(explosionPosition, this.explosionRadius);

		for( int i = 0; i < colliders.Length; ++i )
		{
			global::UnityEngine.Collider hit = colliders[i];
			if (!hit)
			{
				continue;
			}
				if (hit.rigidbody)
				{
					// An upwards modifier of 3 applies the force as if from below the centre,
					// which lifts the bodies.
					hit.rigidbody.AddExplosionForce(this.explosionPower, explosionPosition, this.explosionRadius, 3.0f);
					var closestPoint = hit.rigidbody.ClosestPointOnBounds(explosionPosition);
					var distance = UnityEngine.Vector3.Distance(closestPoint, explosionPosition);
					// Linear falloff: at 2.5 units with radius 5 and damage 100, 50 hit
					// points.
					var hitPoints = 1.0f - UnityEngine.Mathf.Clamp01(distance / this.explosionRadius);
					hitPoints *= this.explosionDamage;
					// SendMessageUpwards lets a damage handler on any ancestor receive the damage,
					// and DontRequireReceiver suppresses errors for objects that have no handler.
					hit.rigidbody.SendMessageUpwards("ApplyDamage", hitPoints, UnityEngine.SendMessageOptions.DontRequireReceiver);
				}
		}
		if (this.particleEmitter)
		{
			this.particleEmitter.emit = true;
			yield return new global::UnityEngine.WaitForSeconds(0.5f);
			this.particleEmitter.emit = false;
		}
		UnityEngine.Object.Destroy(this.gameObject, this.explosionTime);
	}
}
