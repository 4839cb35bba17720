using UnityEngine;

/// <summary>
/// Builds an InventoryWeapon for each disc prefab, in order, so that the key numbers map to these
/// indices.
/// </summary>
[System.Serializable] 
public class loadout : MonoBehaviour {
	
	/*
	Frisbees that the player possesses
	*/
	public Transform[] frisbees;
	
	/*
	InventoryWeapon things
	*/
	public UnityScript.Lang.Array weapons;
	/*
	Initial setup that the game's shitty engine likes
	 */
	 public void Awake () {
	 
	 	// make the inventory
		weapons = new UnityScript.Lang.Array();
	 	
	 	// for all frisbees we have, setup
	 	for (int i = 0; i < frisbees.Length; i++) {
	 		// Extract prefab info from the frisbee
	 		frisbeeMotion f = (frisbeeMotion) frisbees[i].GetComponent(typeof(frisbeeMotion));
	 		weapons.Add(new InventoryWeapon(frisbees[i],frisbeeNameExtract(frisbees[i].ToString()),f.price));
	 	}
	 }
	 
	 /*
	 Check if we have the given index
	 */
	 public bool hasWeaponIndex (int i) {
	 	// Negative indices are not rejected here.
	 	return (i < weapons.length);
	 }
	 /*
	 Jerry Rigged helper function to retrieve Resources.Prefabstuff name
	 */
	 public string frisbeeNameExtract(string raw) {
	 	// Unity's object names look like "Name (Type)", so the part before "(" is kept, trailing
	 	// space included.
	 	string[] halves = raw.Split("("[0]);
	 	return halves[0];
	 }
}
