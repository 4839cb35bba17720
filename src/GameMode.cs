/*
 * Base game-mode flow. setMap must supply the gameHandler before setup spawns the player from its
 * prefab, and setup then creates fresh Stats and an empty enemy list. endGame marks the round done
 * and records a death on a loss. drawResultBox offers Retry, which stores a new mode from
 * restartGame and reloads the current scene, or Quit to the main menu. Subclasses override setup,
 * restartGame and the empty update and onGUI hooks.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameMode
{
	protected gameHandler game;
	
	protected Transform player;
	
	protected UnityScript.Lang.Array enemies;
	
	protected bool hasWon;

	public Stats stats;

	public bool isDone;

	public GameMode()
	{
		this.isDone = false;
		this.hasWon = false;
	}

	public virtual void setup()
	{
		this.spawnPlayer();
		this.stats = new Stats();
		this.enemies = new UnityScript.Lang.Array();
	}
	public virtual void update()
	{
		
	}
	public virtual void onGUI()
	{
		
	}
	public virtual void endGame(bool hasWon)
	{
		this.isDone = true;
		this.hasWon = hasWon;
		if (!(hasWon))
		{
			// Only a loss records a death in stats; a win leaves stats unchanged.
			this.stats.die();
		}
	}
	public virtual void setMap(gameHandler game)
	{
		this.game = game;
	}

	public virtual bool shouldRespawn(Transform player)
	{
		return false;
	}
	public virtual void spawnPlayer()
	{
		this.player = ((Transform)(UnityEngine.Object.Instantiate(this.game.player, autoSpawnPoint.playerSpawnPoint, this.game.player.rotation)));
		AI.target = this.player;
	}
	public virtual Transform spawnEnemy(Vector3 spawnPoint)
	{
		return ((Transform)(UnityEngine.Object.Instantiate(this.game.enemy, spawnPoint, this.game.enemy.rotation)));
	}
	public virtual GameMode restartGame()
	{
		return new GameMode();
	}
	public virtual void clearAllEnemies()
	{
		int i = 0;
		while (i < this.enemies.length)
		{
			// Already destroyed entries test false and are skipped.
			Transform enemy = (Transform)this.enemies[i];
			if (enemy)
			{
				UnityEngine.Object.Destroy(enemy.gameObject);
			}
			++i;
		}
		// Replacing the array drops the stale references, so later passes start from an empty
		// list.
		this.enemies = new UnityScript.Lang.Array();
	}

	public virtual void drawEndGameScreen()
	{
		drawResultBox(this.hasWon ? "Round won" : "Round lost");
	}

	public virtual void drawResultBox(string text)
	{
		GUIHandler.box(new UnityEngine.Rect(200f, 200f, UnityEngine.Screen.width-400, UnityEngine.Screen.height-400), text);
		if (GUIHandler.button(215, UnityEngine.Screen.height-245, 50, 30, "Retry"))
		{
			mainMenu.selectedGamemode = restartGame();
			Application.LoadLevel(Application.loadedLevelName);
		}
		if (GUIHandler.button(UnityEngine.Screen.width-265, UnityEngine.Screen.height-245, 50, 30, "Quit"))
			Application.LoadLevel("MainMenu");
	}
}
