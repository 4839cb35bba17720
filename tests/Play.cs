using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the host example does: its scenes, from the main menu, on its input commands.
/// </summary>
static class Play
{
	public const string Throw = "press Fire1\nframes 1\nrelease Fire1";

	// Enter the store, buy the disc, leave, and land again (leaving lifts the player).
	public static string Buy(string disc)
	{
		return "press Enter\nframes 1\nrelease Enter\nclick " + disc + "\nframes 1\npress Enter\nframes 1\nrelease Enter\nframes 60";
	}

	public static string Start(params string[] lines)
	{
		Global.balance = 100;
		autoSpawnPoint.clearExisting();
		Host.Start();
		// Nothing held over from a test that stopped half way
		Feed("release Fire1", "release Fire2", "release Enter", "release Jump", "axis Vertical 0", "axis Horizontal 0", "axis Mouse X 0");
		return Feed(lines);
	}

	// What the game wrote while it ran these lines: sounds and log lines.
	public static string Feed(params string[] lines)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Host.Feed(new StringReader(string.Join("\n", lines)));
		return output.ToString();
	}

	public static string Screen { get { return string.Join("\n", GUI.drawn); } }
	public static GameMode Mode { get { return Get<gameHandler>("Map").gamemode; } }
	public static List<GameObject> All(string name) { return Engine.objects.FindAll(o => o.name == name); }
	public static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
	public static int Count(string text, string part) { return text.Split(part).Length - 1; }
	public static int XP(Stats stats) { return stats.getLevel() * stats.getLevel() + stats.getRemainingXP(); }
}
