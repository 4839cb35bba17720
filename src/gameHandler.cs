using UnityEngine;

/// <summary>
/// Holds the gamemode chosen in the menu and hands it the update, GUI and end-of-game calls.
/// </summary>
[System.Serializable]
public class gameHandler : MonoBehaviour {
	
	public float gameOverTime;
	
	public Transform player, enemy;
	public GameMode gamemode;
	
	public void Start () {

		// Update the temporary gamemode
		gamemode = mainMenu.selectedGamemode;
		// The map has to be attached before setup runs, because setup may need it.
		gamemode.setMap(this);
		gamemode.setup();
		
		// base class settings
		gameOverTime = 0f;
		
		// Ignore collisions between:
		// 9 & 10 -> players and immediate effects: nade explosions, fireballs
		Physics.IgnoreLayerCollision(9,10);
		
		// 10 & 11 -> nades and fireballs
		Physics.IgnoreLayerCollision(10,11);
	}
	
	public void Update () {
		// If the gamemode hasn't terminated itself,
		// let it go through an update cycle
		if (!gamemode.isDone) {
			// Once the gamemode reports isDone, updates stop, and OnGUI switches to drawing the
			// end screen.
			gamemode.update();
		}
	}
	
	public void OnGUI () {
		// If the gamemode is terminated, allow it to draw the
		// results before being able to switch back to menu
		if (gamemode.isDone) {
		
			// clear any more spawning possibilities
			autoSpawnPoint.clearExisting();
			
			// Draw our smudgy grey background and let the gamemode
			// draw results
			GUI.color = GUIHandler.deadScreenOverlay;
			// The grey overlay is drawn before the results so they appear on top of it.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), GUIHandler.monotone);
			GUI.color = Color.white;
		
			gamemode.drawEndGameScreen();
		}
		
		// if the gamemode is still ongoing,
		// let it draw gui
		else {
			gamemode.onGUI();
		}
	}
	
	public void endGame (bool hasWon) {
		gamemode.endGame(hasWon);
	}

}
