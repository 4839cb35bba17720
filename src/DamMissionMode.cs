/*
 * Spawns an enemy at every auto spawn point, then runs the base setup to spawn the player. A
 * restart yields a fresh instance.
 */
using System;

[Serializable]
public class DamMissionMode : GameMode
{
	public DamMissionMode()
	{
	}

	public override void setup()
	{
		// auto spawn enemies
		int j = 0;  
		while (j < autoSpawnPoint.spawnPoints.length)
		{
			this.spawnEnemy((UnityEngine.Vector3)autoSpawnPoint.spawnPoints[j]);
			++j;
		}

		base.setup();
	}

	public override GameMode restartGame()
	{
		return new DamMissionMode();
	}
}
