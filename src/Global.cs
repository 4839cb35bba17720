/*
 * Process-wide static settings: cheat flags, the chosen game mode, the starting wave (default 1)
 * and the balance (default 100).
 */
using System;

public static class Global
{
	[NonSerialized]
	public static bool godMode;
	
	[NonSerialized]
	public static bool infiniteAmmo;
	
	[NonSerialized]
	public static bool madHops;
	
	[NonSerialized]
	public static GameMode selectedGamemode;

	[NonSerialized]
	public static int waveStart = 1;

	[NonSerialized]
	public static int balance = 100;
}
