// Stand-in for the Unity engine's object model (not the engine): objects, components and transforms,
// with only what the game's scripts and the host example call.
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661 // == follows the engine (a destroyed object equals null); Equals stays by reference

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// A destroyed object tests false and equals null.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? (object)a == (object)b : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Copies the original's whole hierarchy into the scene, fields copied one by one and references
		/// inside the hierarchy pointed at the copies; returns the copy of the original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			var made = new List<KeyValuePair<Component, Component>>();
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = Copy(source, null, copies, made);
			// Every instance field of each copied component is copied here, private and
			// unserialized ones too. Unity's Instantiate copies only serialized fields.
			foreach (var pair in made)
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(pair.Key);
						Object mapped;
						if (value is Object && copies.TryGetValue((Object)value, out mapped))
							value = mapped;
						f.SetValue(pair.Value, value);
					}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in made)
				Engine.Awake(pair.Value);
			return copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies, List<KeyValuePair<Component, Component>> made)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component twin = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
					copies[c] = twin;
					made.Add(new KeyValuePair<Component, Component>(c, twin));
				}
			for (int i = 0; i < source.transform.childCount; i++)
				Copy(source.transform.GetChild(i).gameObject, copy.transform, copies, made);
			return copy;
		}

		// Takes effect at the end of the frame, or after t seconds.
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform;
		internal bool inScene = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			Engine.Awake(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			for (int i = 0; c == null && i < transform.childCount; i++)
				if (transform.GetChild(i).gameObject.active)
					c = transform.GetChild(i).gameObject.GetComponentInChildren(type);
			return c;
		}

		/// <summary>
		/// Only an exact object name matches here. Unity's GameObject.Find also accepts a path with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.active && o.name == name); }

		/// <summary>
		/// A tag that is not defined gives null in this stub. Unity throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.active && o.tag == tag); }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).gameObject.SetActiveRecursively(state);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public ParticleEmitter particleEmitter { get { return (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); } }

		public void SendMessage(string methodName, object value = null) { Engine.Send(gameObject, methodName, value); }

		// This object, then each of its parents.
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so RequireReceiver never reports a missing receiver
			// as it does in Unity.
			for (Transform t = transform; t != null; t = t.parent)
				Engine.Send(t.gameObject, methodName, value);
		}

		// This object and all of its children.
		public void BroadcastMessage(string methodName)
		{
			Engine.Send(gameObject, methodName, null);
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).BroadcastMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timed(this, methodName, Time.time + time)); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so adding the component adds nothing else. Unity adds the required
		/// component at the same time.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	/// <summary>
	/// Position and rotation are kept relative to the parent, so children follow it.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// World position here leaves out the parent's scale. Unity scales localPosition by the
			// parent's scale.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name) { return children.Find(c => c.name == name); }

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
