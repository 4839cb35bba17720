/*
 * On spawn, sends distance-scaled ApplyDamage to every collider within explosionRadius. It then
 * queries the sphere again to push rigidbodies, runs any particle emitter for half a second, and
 * destroys itself explosionTimeout seconds later.
 */
using System;
using System.Collections;

[Serializable]
public class TimedExplosion : global::UnityEngine.MonoBehaviour
{
	public float explosionRadius;

	public float explosionPower;

	public float explosionDamage;

	public float explosionTimeout;

	public TimedExplosion()
	{
		this.explosionRadius = 5.0f;
		this.explosionPower = 10.0f;
		this.explosionDamage = 100.0f;
		this.explosionTimeout = 2.0f;
	}

	public virtual global::System.Collections.IEnumerator Start()
	{
		var explosionPosition = this.transform.position;
		var colliders = UnityEngine.Physics.OverlapSphere(explosionPosition, this.explosionRadius);
		
		for( int i = 0; i < colliders.Length; ++i )
		{
			global::UnityEngine.Collider hit = colliders[i];
			// Damage reaches colliders without a rigidbody too. Falloff is linear, so a collider 4
			// units away with radius 5 and damage 100 takes 20.
			var closestPoint = hit.ClosestPointOnBounds(explosionPosition);
			var distance = UnityEngine.Vector3.Distance(closestPoint, explosionPosition);
			var hitPoints = 1.0f - UnityEngine.Mathf.Clamp01(distance / this.explosionRadius);
			hitPoints *= this.explosionDamage;
			hit.SendMessageUpwards("ApplyDamage", hitPoints, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
		
		colliders = UnityEngine.Physics.OverlapSphere(explosionPosition, this.explosionRadius);
		
		for( int j = 0; j < colliders.Length; ++j )
		{
			global::UnityEngine.Collider hit = colliders[j];
			if (hit.rigidbody)
			{
				hit.rigidbody.AddExplosionForce(this.explosionPower, explosionPosition, this.explosionRadius, 3.0f);
			}
		}
		if (this.particleEmitter)
		{
			this.particleEmitter.emit = true;
			yield return new global::UnityEngine.WaitForSeconds(0.5f);
			this.particleEmitter.emit = false;
		}
		// With an emitter, Destroy is scheduled after the half-second yield, so removal comes
		// about 2.5 seconds after spawn with the defaults.
		UnityEngine.Object.Destroy(this.gameObject, this.explosionTimeout);
	}
}
