/*
 * Bundles a weapon prefab with its name and price, and builds reload, powerup and ammo trackers
 * from the frisbeeMotion component on that prefab.
 */
using System;
using UnityEngine;

[Serializable]
public class InventoryWeapon
{
	public Transform weapon;
	public string weaponName;
	public int weaponCost;

	public ReloadTimer reloadTimer;
	public PowerupTimer powerupTimer;
	public AmmoCounter ammoCounter;

	public int cost;

	public InventoryWeapon(Transform w, string name, int frisbeePrice)
	{
		weapon = w;
		weaponName = name;
		cost = frisbeePrice;

		// GetComponent is repeated for each tracker; a prefab without frisbeeMotion throws
		// NullReferenceException here.
		reloadTimer = new ReloadTimer(((frisbeeMotion)w.GetComponent(typeof(frisbeeMotion))).reloadTime);
		powerupTimer = new PowerupTimer(((frisbeeMotion)w.GetComponent(typeof(frisbeeMotion))).frisbeePowerupTime);
		// startingAmmo is cast to int, and a value of zero yields an infinite AmmoCounter.
		ammoCounter = new AmmoCounter((int)((frisbeeMotion)w.GetComponent(typeof(frisbeeMotion))).startingAmmo);
	}
}
