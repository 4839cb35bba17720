using UnityEngine;

public partial class manageWeaponFiring {

	/*
	Locks the cursor to the view while the player has control, and frees it for the buttons otherwise
	*/
	public void toggleControl (bool flag) {
		Screen.lockCursor = flag;
	}
}
