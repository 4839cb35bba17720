/*
 * Static immediate-mode GUI helpers that share one skin, palette and texture set. loadColors,
 * loadImages and setSkin must run before any drawing, because every draw method reads these
 * statics. progressBar draws a bordered bar in a bottom screen corner, and healthBar draws a bar
 * anchored to a world position near the screen centre.
 */
using System;
using UnityEngine;

public static class GUIHandler
{
	[NonSerialized]
	private static GUISkin skin;
	
	[NonSerialized]
	public static Color GUIColor;
	
	[NonSerialized]
	public static Color healthColor;

	[NonSerialized]
	public static Color fadedBarColor;

	[NonSerialized]
	public static Color deadScreenOverlay;

	[NonSerialized]
	public static Color textColor;

	[NonSerialized]
	public static Color backgroundColor;

	[NonSerialized]
	public static Texture menu;

	[NonSerialized]
	public static Texture monotone;

	[NonSerialized]
	public static Texture background;

	[NonSerialized]
	public static Texture backhandReticle;

	[NonSerialized]
	public static Texture forehandReticle;

	[NonSerialized]
	public static Texture frisbeeIcon;

	public static void loadColors(Color[] colors)
	{
		// Expects at least five colors in this fixed slot order. A shorter array throws
		// IndexOutOfRangeException after the earlier slots have already been assigned.
		GUIColor = colors[0];
		healthColor = colors[1];
		fadedBarColor = colors[2];
		deadScreenOverlay = colors[3];
		backgroundColor = colors[4];
	}

	public static void loadImages(Texture[] images)
	{
		// monotone and background must be set before the bar helpers run, because every bar rect
		// is sized from monotone.
		menu = images[0];
		monotone = images[1];
		background = images[2];
		backhandReticle = images[3];
		forehandReticle = images[4];
		frisbeeIcon = images[5];
	}

	public static void setSkin(GUISkin skin)
	{
		GUIHandler.skin = skin;
	}

	public static void msg(Rect pos, string s)
	{
		// Setting GUI.skin on each call makes the draw use the stored skin, whatever skin other
		// GUI code left set.
		GUI.skin = skin;
		GUI.Label(pos, s);
	}

	public static void box(Rect pos, string s)
	{
		GUI.skin = skin;
		GUI.Box(pos, s);
	}

	public static bool button(int x, int y, int width, int height, string text)
	{
		GUI.skin = skin;
		return GUI.Button(new UnityEngine.Rect(x, y, width, height), text);
	}

	public static bool customButton(int x, int y, string style)
	{
		GUI.skin = skin;
		return GUI.Button(new UnityEngine.Rect(x, y, 250, 75), string.Empty, style);
	}

	/// <summary>
	/// coeff is used as the filled fraction of monotone's width without clamping, and GUI.color is
	/// left at the fill color on return.
	/// </summary>
	public static void progressBar(float coeff, Color color, bool inverted)
	{
		// default to white as placeholder
		GUI.color = Color.white;

		// Inverted anchors the bar bottom-right and fills from the right edge leftward. Otherwise
		// it sits bottom-left and fills rightward. Example: with monotone 200 wide, screen width
		// 1024 and coeff 0.25, the fill rect starts at x 954 with width 50.
		if (inverted)
		{
			// draw a border
			GUI.DrawTexture(new Rect(Screen.width - 25 - monotone.width, Screen.height - 25 - monotone.height, monotone.width + 10, monotone.height + 10), background, ScaleMode.StretchToFill);

			// apply a faded bar color
			GUI.color = fadedBarColor;

			// draw the full health bar
			GUI.DrawTexture(new Rect(Screen.width - 20 - monotone.width, Screen.height - 20 - monotone.height, monotone.width, monotone.height), monotone, ScaleMode.StretchToFill);
			
			// apply the health color
			GUI.color = color;
			// draw the health section
			GUI.DrawTexture(new Rect(Screen.width - 20 - (monotone.width * coeff), Screen.height - 20 - monotone.height, (monotone.width * coeff), monotone.height), monotone, ScaleMode.StretchToFill);
		}
		else
		{
			// draw a border
			GUI.DrawTexture(new Rect(15, Screen.height - 25 - monotone.height, monotone.width + 10, monotone.height + 10), background, ScaleMode.StretchToFill);

			// apply a faded bar color
			GUI.color = fadedBarColor;

			// draw the full health bar
			GUI.DrawTexture(new Rect(20, Screen.height - 20 - monotone.height, monotone.width, monotone.height), monotone, ScaleMode.StretchToFill);
			
			// apply the health color
			GUI.color = color;
			// draw the health section
			GUI.DrawTexture(new Rect(20, Screen.height - 20 - monotone.height, monotone.width * coeff, monotone.height), monotone, ScaleMode.StretchToFill);
		}

	}

	public static void healthBar(float coeff, Vector3 position, bool friendly)
	{
		if (Camera.main != null)
		{
			var screenPos = Camera.main.WorldToScreenPoint(position);
			// Draws only when the point lies within 128 pixels of the screen centre on both axes,
			// so only targets near the crosshair get a bar.
			if ((Mathf.Abs(screenPos.x - Screen.width / 2) > 128) || (!(Mathf.Abs(screenPos.y - Screen.height / 2) <= 128)))
			{
				return;
			}
			// Bar size shrinks with distance: at 4 units the bar is half of monotone's size, and
			// at 1 unit it is double.
			var scale = (2.0f / Vector3.Distance(Camera.main.transform.position, position));
			GUI.color = fadedBarColor;
			// WorldToScreenPoint measures y up from the bottom, while GUI rects measure down from
			// the top, hence Screen.height minus screenPos.y.
			GUI.DrawTexture(new Rect(screenPos.x - (monotone.width * scale / 2), Screen.height - screenPos.y, monotone.width * scale, monotone.height * scale), monotone, ScaleMode.StretchToFill);
			GUI.color = friendly ? GUIColor : healthColor;
			GUI.DrawTexture(new Rect(screenPos.x - (monotone.width * scale / 2), Screen.height - screenPos.y, (monotone.width * coeff * scale), monotone.height * scale), monotone, ScaleMode.StretchToFill);
		}
	}
}
