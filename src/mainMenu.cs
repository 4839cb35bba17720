/*
 * Draws the title menu on each GUI pass. A clicked option stores a new game mode in a static field
 * and loads the matching scene, or else quits the application. Because the field is static, it
 * outlives the scene load, and gameHandler reads it when the next scene starts.
 */
using UnityEngine;

[System.Serializable]
public class mainMenu : MonoBehaviour {
	
	/*
	Publics I wish I wasn't running into Mono problems
	*/
	public Color[] colors;
	public Texture[] images;
	public GUISkin skin;
	
	public static GameMode selectedGamemode;

	/*
	Initialises all needed GUIHandler variables
	 */ 
	public void Start () {
		GUIHandler.loadColors(colors);
		GUIHandler.loadImages(images);
		GUIHandler.setSkin(skin);
	}

	
	public void OnGUI () {
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),GUIHandler.menu);
		
		if (drawMenuOption("Survival Beta on Dam","damButton",0)) {	
			selectedGamemode = new SurvivalMode();
			Application.LoadLevel("Dam");
		}
		if (drawMenuOption("Survival Beta on Bridge","bridgeButton",1)) {
			selectedGamemode = new SurvivalMode();
			Application.LoadLevel("Bridge");
		}
		if (drawMenuOption("Survival Beta on Carlisle","carlisleButton",2)) {
			selectedGamemode = new SurvivalMode();
			Application.LoadLevel("Carlisle");
		}
		if (drawMenuOption("Quit","quitButton",3)) {	
			Application.Quit();
		}
		// This is the only option without a style, so it falls back to a plain labelled button.
		if (drawMenuOption("Dam Mission",null,4)) {
			selectedGamemode = new DamMissionMode();
			Application.LoadLevel("Dam");
		}
	}
	
	/*
	General menu draw loop; if we have style, use it, otherwise draw a box
	*/
	public bool drawMenuOption (string text, string style, int position) {
		// Options stack down from a quarter of screen height, 100 pixels apart, and the 125 offset
		// centres the 250-wide button; option 4 sits at height/4 + 400.
		if (style == null)
			return GUIHandler.button(Screen.width*1/2 -125, Screen.height * 1/4 + 100*position, 250, 75, text);
		return GUIHandler.customButton(Screen.width*1/2 -125, Screen.height * 1/4 + 100*position, style);
	}
}
