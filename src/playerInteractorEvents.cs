using UnityEngine;

/// <summary>
/// The rest of playerInteractor: what Store overrides, and the switch between inside and outside.
/// </summary>
public partial class playerInteractor {

	public virtual void Awake () {
	}
	
	public virtual bool hasWeaponIndex (int i) {
		return false;
	}
	
	public virtual string frisbeeNameExtract (string raw) {
		return raw;
	}
	
	public virtual void addItemToPlayer (int weaponIndex) {
	}
	
	public virtual void addAmmoToFrisbee (int weaponIndex) {
	}
	
	public virtual bool canSell (int price) {
		return false;
	}
	
	/*
	Turns this thing's view on while inside, and tells the player's weapons it is in here
	*/
	private void toggle (bool flag) {
		this.view.camera.enabled = flag;
		((manageWeaponFiring) GameObject.Find("Controller").GetComponent(typeof(manageWeaponFiring))).vehicle = flag ? this.transform : null;
	}
}
