using UnityEngine;

/// <summary>
/// The enemies' script; the gamemode points target at the player it spawns.
/// </summary>
[System.Serializable]
public class AI : MonoBehaviour {
	
	public static Transform target;
}
