/*
 * Holds shared tuning values; ENEMY_MASS is a mutable static rather than a const.
 */
using System;

public static class Constants
{
	[NonSerialized]
	public static float ENEMY_MASS = 50.0f;
}
