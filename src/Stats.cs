/*
 * Accumulates a player's kills, deaths, cleared waves and XP, can fold another Stats into this
 * one, and derives level and ratios from these totals.
 */
using UnityEngine;

[System.Serializable]
public class Stats{

	[System.NonSerialized]
	private const int XP_PER_KILL = 10;
	[System.NonSerialized]
	private const int XP_PER_WAVE = 100;
	
	private int xp;
	private int kills;
	private int deaths;
	private int wavesCleared;
	
	public Stats(){
		xp = 0;
		kills = 0;
		deaths = 0;
		wavesCleared = 0;
	}
	
	public Stats(string file){
	
	}
	
	/// <summary>
	/// A zero divisor is treated as 1, and the result is floored to two decimals: 7 kills over 3
	/// deaths gives 2.333, which becomes 2.33.
	/// </summary>
	private float getRatio(int x, int y){
		return truncate((1f*x)/(y == 0 ? 1: y), 100);
	}
	
	private float truncate(float v, int digit){
		return Mathf.Floor(v*digit)/digit;
	}
	
	public virtual void kill(){
		kills ++;
		xp += XP_PER_KILL;
	}
	
	public virtual void die(){
		deaths ++;
	}
	
	public virtual void clearWave(int number){
		wavesCleared ++;
		// The bonus scales with the wave number, so clearing wave 3 adds 300 XP.
		xp += XP_PER_WAVE*number;
	}
	
	public virtual void awardXP(int xp){
		this.xp += xp;
	}
	
	public virtual void add(Stats stats){
		xp += stats.xp;
		kills += stats.kills;
		deaths += stats.deaths;
		wavesCleared += stats.wavesCleared;
	}
	
	public virtual int getLevel(){
		// Level is the whole square root of XP: 150 XP gives level 12.
		return Mathf.FloorToInt(Mathf.Sqrt(xp));
	}
	
	public virtual int getRemainingXP(){
		// XP beyond the square of the current level: 150 XP at level 12 leaves 150 - 144 = 6.
		return (int) (xp - Mathf.Pow(getLevel(), 2));
	}
	
	public virtual float getKDR(){
		return getRatio(kills, deaths);
	}
	
	public virtual float getWavesPerDeath(){
		return getRatio(wavesCleared, deaths);
	}
}
