// Host example: stands in for the engine's scene loading and input. It starts the first scene,
// "MainMenu", and reads keyboard and mouse commands from standard input, one a line:
//   click NAME          the GUI button with that text or style
//   press NAME          hold a button or key (Fire1, Fire2, Enter, Jump, 1..9)
//   release NAME        let it go
//   axis NAME VALUE     set an axis (Vertical, Horizontal, Mouse X)
//   frames N            run N frames of 0.02 s
//   screen              print what the last frame drew
//   objects             print the live scene objects with their positions
// It ends at the end of input or when the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Start();
		Feed(Console.In);
	}

	public static void Start()
	{
		Engine.quit = false;
		Engine.levelBuilder = Scenes.Build;
		Engine.Load("MainMenu");
	}

	public static void Feed(TextReader input)
	{
		for (string line; !Engine.quit && (line = input.ReadLine()) != null; )
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string name = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (command)
			{
				case "click": GUI.Click(name); break;
				case "press": Input.Press(name); break;
				case "release": Input.Release(name); break;
				case "axis":
					space = name.LastIndexOf(' ');
					Input.SetAxis(name.Substring(0, space), float.Parse(name.Substring(space + 1), CultureInfo.InvariantCulture));
					break;
				case "frames":
					for (int n = int.Parse(name); n > 0 && !Engine.quit; n--)
						Engine.Frame();
					break;
				case "screen":
					foreach (string drawn in GUI.drawn)
						Console.WriteLine(drawn);
					break;
				case "objects":
					foreach (GameObject o in Engine.objects)
						Console.WriteLine(o.name + " " + o.transform.position);
					break;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
	}
}
