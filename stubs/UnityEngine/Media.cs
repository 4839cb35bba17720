// Stand-in for the Unity engine's GUI, cameras, rendering, animation and audio (not the engine): it
// draws nothing and plays nothing, but records each GUI call of a frame for the host to print, and
// writes each sound played to standard output. Only what the game's scripts and the host example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;

		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public string name;

		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public enum ScaleMode { StretchToFill }

	/// <summary>
	/// drawn holds a line for each call of the last frame; a button returns true in the frame in
	/// which the host has clicked its text (spaces around it ignored) or its style's name.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static List<string> drawn = new List<string>();
		internal static HashSet<string> clicks = new HashSet<string>();

		public static void Click(string name) { clicks.Add(name); }

		public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\" " + position); }
		public static void Box(Rect position, string text) { drawn.Add("box \"" + text + "\" " + position); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string name = style == null ? text.Trim() : style.name;
			drawn.Add("button \"" + name + "\" " + position);
			return clicks.Contains(name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			drawn.Add("texture " + image.name + " " + position + " " + color);
		}
	}

	public class Camera : Behaviour
	{
		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
				{
					var camera = (Camera)o.GetComponent(typeof(Camera));
					if (o.active && o.tag == "MainCamera" && camera && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		// Pixels from the bottom left; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			// A 60 degree field of view
			float f = Screen.height / 2 / (float)Math.Tan(30 * Mathf.Deg2Rad) / Math.Max(p.z, 1e-3f);
			return new Vector3(Screen.width / 2 + p.x * f, Screen.height / 2 + p.y * f, p.z);
		}
	}

	public class Renderer : Component
	{
		// On the main camera's screen.
		public bool isVisible
		{
			get
			{
				Camera main = Camera.main;
				if (main == null)
					return false;
				Vector3 p = main.WorldToScreenPoint(transform.position);
				return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public enum WrapMode { Loop, Once }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
	}

	public class Animation : Component
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public void AddClip(string name) { states[name] = new AnimationState(); }

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void CrossFade(string name) { playing = name; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		float playedAt;

		// Seconds since Play.
		public float time { get { return Time.time - playedAt; } }

		public void Play()
		{
			playedAt = Time.time;
			Console.WriteLine("sound: " + clip.name);
		}

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}
}
