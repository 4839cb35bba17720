/*
 * Survival mode: each wave spawns enemies at spawn points chosen by autoSpawnPoint for the player,
 * then sends further rounds of reinforcements, one enemy per spawn point, 2 seconds apart. Once no
 * enemy entry counts as live, a 20-second countdown runs and then the next, larger wave starts.
 * Each new wave credits the previous one to stats and calls heal(100) on the player.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SurvivalMode : GameMode
{
	private float wave;

	private int reinforcementsToBeSpawned;

	private ReloadTimer reinforcementTimer;

	private ReloadTimer nextWaveTimer;

	public override void setup()
	{
		// Wave numbering starts from Global.waveStart; the first spawnWave credits no wave as cleared.
		wave = Global.waveStart;
		reinforcementTimer = new ReloadTimer(2);
		nextWaveTimer = new ReloadTimer(20);
		base.setup();
		player.gameObject.AddComponent(typeof(autoWayPoint));
		// spawnWave uses reinforcementTimer, so the timers must be created before it runs.
		spawnWave();
	}

	public override void update()
	{
		if (reinforcementsToBeSpawned > 0 && reinforcementTimer.canShoot())
		{
			spawnReinforcements();
			reinforcementTimer.takeShot();
		}
		else
		{
			// This branch also runs while reinforcements are pending but not yet due, so the
			// next-wave countdown can advance if every spawned enemy is gone.
			if (!isWaveStillGoing())
			{
				nextWaveTimer.update();
				if (nextWaveTimer.canShoot())
				{
					nextWaveTimer.takeShot();
					spawnWave();
				}
			}
		}
		// Updated on every frame whichever branch ran, so the gap between reinforcement rounds
		// keeps counting.
		reinforcementTimer.update();
	}

	public override void onGUI()
	{
		if (!isWaveStillGoing())
		{
			// Countdown in whole seconds left on the next-wave timer, truncated toward zero.
			int secondsLeft = (int)(nextWaveTimer.maxReloadTime - nextWaveTimer.getValue() * nextWaveTimer.maxReloadTime);
			GUIHandler.box(new Rect(15, 15, 300, 50), "Wave cleared!\nNext wave starts in: " + secondsLeft);
		}
	}

	public virtual void spawnWave()
	{
		if (wave > Global.waveStart)
		{
			stats.clearWave((int)wave);
		}
		wave += 1;
		enemies = new Array();
		((healthManager)player.GetComponent(typeof(healthManager))).heal(100);
		// The requested enemy count grows by 3 per wave: with a waveStart of 0 the first wave asks
		// for 2 + 3 * 1 = 5. Element 1 of the result holds spawn point indices and element 0 the
		// number of reinforcement rounds.
		Array bestConfiguration = autoSpawnPoint.getBestConfiguration(player, (int)(2 + 3 * wave));
		IEnumerator enumerator = ((Array)bestConfiguration[1]).GetEnumerator();
		while (enumerator.MoveNext())
		{
			int index = (int)enumerator.Current;
			enemies.Add(spawnEnemy((Vector3)autoSpawnPoint.spawnPoints[index]));
		}
		reinforcementsToBeSpawned = (int)bestConfiguration[0];
		// Emptying a full reinforcement timer makes the first reinforcement round wait the full 2
		// seconds after the wave appears.
		if (reinforcementTimer.canShoot())
		{
			reinforcementTimer.takeShot();
		}
	}

	public virtual void spawnReinforcements()
	{
		IEnumerator enumerator = autoSpawnPoint.spawnPoints.GetEnumerator();
		while (enumerator.MoveNext())
		{
			Vector3 pos = (Vector3)enumerator.Current;
			enemies.Add(spawnEnemy(pos));
		}
		reinforcementsToBeSpawned--;
	}

	public virtual bool isWaveStillGoing()
	{
		for (int i = 0; i < enemies.length; i++)
		{
			// Any entry that converts to true counts as a live enemy.
			if (RuntimeServices.ToBool(enemies[i]))
			{
				return true;
			}
		}
		return false;
	}

	public override void drawEndGameScreen()
	{
		clearAllEnemies();
		// wave has already been incremented for the wave in progress, so 1 is subtracted.
		drawResultBox("You survived " + (wave - 1) + " rounds");
	}

	public override GameMode restartGame()
	{
		return new SurvivalMode();
	}
}
