// Stand-in for the Unity engine's physics (not the engine): colliders are boxes from position and
// localScale, rigidbodies move with gravity and land on still boxes, and first touches send
// OnCollisionEnter or OnTriggerEnter. Only what the game's scripts and the host example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - transform.localScale / 2; } }
		internal Vector3 max { get { return transform.position + transform.localScale / 2; } }

		// The rigidbody on this object or the nearest parent that has one.
		public Rigidbody attachedRigidbody
		{
			get
			{
				Transform t = transform;
				while (t != null && t.rigidbody == null)
					t = t.parent;
				return t == null ? null : t.rigidbody;
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 position) { return Vector3.Max(min, Vector3.Min(max, position)); }
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;
		public bool isGrounded;

		// Moves, and stops on the top of a still solid box.
		public void Move(Vector3 motion)
		{
			// Unity's Move slides along any collider in the way and returns collision flags. This
			// one passes through everything and returns nothing.
			transform.position = transform.position + motion;
			velocity = motion / Time.deltaTime;
			isGrounded = Physics.Ground(this, -motion.y);
		}
	}

	// Keeps the values only; it takes no part in collisions here.
	public class WheelCollider : Component
	{
		public float motorTorque;
		public float steerAngle;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;

		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.deltaTime; }

		// Pushes away from the position, falling off to nothing at the radius.
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 away = transform.position - position;
			// Here upwardsModifier adds an upward part divided by radius. In Unity it lowers the
			// point the explosion is measured from.
			AddForce((away.normalized + Vector3.up * upwardsModifier / radius) * force * (1 - Mathf.Clamp01(away.magnitude / radius)));
		}

		public Vector3 ClosestPointOnBounds(Vector3 position) { return collider == null ? transform.position : collider.ClosestPointOnBounds(position); }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		public static void IgnoreLayerCollision(int a, int b)
		{
			ignoredLayers.Add((a, b));
			ignoredLayers.Add((b, a));
		}

		static List<T> InScene<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject o in Engine.objects)
				if (o.active)
					foreach (Component c in o.components)
						if (c is T)
							found.Add((T)c);
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return InScene<Collider>().FindAll(c => Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
		}

		// The nearest box that the segment enters; a box holding the start is not hit.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = 2;
			Vector3 d = end - start;
			foreach (Collider c in InScene<Collider>())
			{
				float enter = 0, leave = 1;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= start[i] >= c.min[i] && start[i] <= c.max[i];
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (start[i] < c.min[i] || start[i] > c.max[i])
							leave = -1;
						continue;
					}
					float a = (c.min[i] - start[i]) / d[i], b = (c.max[i] - start[i]) / d[i];
					enter = Math.Max(enter, Math.Min(a, b));
					leave = Math.Min(leave, Math.Max(a, b));
				}
				if (!inside && enter <= leave && enter < nearest)
				{
					nearest = enter;
					hitInfo.transform = c.transform;
				}
			}
			return nearest <= 1;
		}

		internal static void Step()
		{
			foreach (Rigidbody body in InScene<Rigidbody>())
			{
				if (body.useGravity)
					body.velocity = body.velocity + gravity * Time.deltaTime;
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				if (body.velocity.y <= 0 && body.collider != null && Ground(body.collider, -body.velocity.y * Time.deltaTime))
					body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
			}
			List<Collider> all = InScene<Collider>();
			List<Rigidbody> bodies = all.ConvertAll(c => c.attachedRigidbody);
			var now = new HashSet<(Collider, Collider)>();
			var fresh = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (bodies[i] == bodies[j] || ignored.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)) || !Touch(a, b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
						fresh.Add((a, b));
				}
			touching = now;
			foreach (var pair in fresh)
			{
				Contact(pair.Item1, pair.Item2);
				Contact(pair.Item2, pair.Item1);
			}
		}

		static bool Touch(Collider a, Collider b)
		{
			Vector3 lo = Vector3.Max(a.min, b.min), hi = Vector3.Min(a.max, b.max);
			return lo.x <= hi.x + 0.001f && lo.y <= hi.y + 0.001f && lo.z <= hi.z + 0.001f;
		}

		// A solid box that came down by drop onto the top of a still solid box rests there; true when it does.
		internal static bool Ground(Collider a, float drop)
		{
			bool grounded = false;
			foreach (Collider b in InScene<Collider>())
				if (b != a && !a.isTrigger && !b.isTrigger && b.attachedRigidbody == null && a.min.y <= b.max.y + 0.001f && a.min.y + drop >= b.max.y - 0.001f
					&& a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.z <= b.max.z && b.min.z <= a.max.z)
				{
					Vector3 p = a.transform.position;
					p.y = b.max.y + a.transform.localScale.y / 2;
					a.transform.position = p;
					grounded = true;
				}
			return grounded;
		}

		static void Contact(Collider self, Collider other)
		{
			if (self.isTrigger || other.isTrigger)
			{
				Engine.Send(self.gameObject, "OnTriggerEnter", other);
				return;
			}
			var contact = new ContactPoint { point = other.ClosestPointOnBounds(self.transform.position) };
			contact.normal = (self.transform.position - contact.point).normalized;
			if (contact.normal.magnitude == 0)
				contact.normal = Vector3.up;
			// Only one contact is reported: the other box's point closest to this object's centre,
			// with the normal pointing back toward that centre. Unity reports each contact with
			// its surface normal.
			Engine.Send(self.gameObject, "OnCollisionEnter", new Collision { collider = other, transform = other.transform, rigidbody = other.attachedRigidbody, contacts = new[] { contact } });
		}
	}
}
