/*
 * An in-world shop: on Awake it wraps each frisbee transform as an InventoryWeapon priced from its
 * frisbeeMotion, and while the player is inside it draws one button per frisbee. A press calls
 * addItemToPlayer, which finds the loadout on the Controller object and either tops up ammo on a
 * frisbee already owned, matched by name, or adds a new one. Global.balance is reduced only when
 * one of these purchases goes through.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Store : playerInteractor
{
	public Transform[] frisbees;

	public Array weapons;

	public override void Awake()
	{
		// weapons is built in the same order as frisbees, so an index from the button loop selects
		// the matching InventoryWeapon.
		weapons = new Array();
		for (int i = 0; i < frisbees.Length; i++)
		{
			Transform frisbee = frisbees[i];
			frisbeeMotion motion = (frisbeeMotion)frisbee.GetComponent(typeof(frisbeeMotion));
			weapons.Add(new InventoryWeapon(frisbee, frisbeeNameExtract(frisbee.ToString()), motion.price));
		}
	}

	public override bool hasWeaponIndex(int i)
	{
		return i < weapons.length;
	}

	public override string frisbeeNameExtract(string raw)
	{
		// Keeps only the text before the first '(', so a string such as 'Disc (x)' yields 'Disc '
		// with its trailing space.
		string[] halves = raw.Split("("[0]);
		return halves[0];
	}

	protected override void playerInsideEvent()
	{
	}

	protected override void playerInsideGUIEvent()
	{
		GUIHandler.box(new Rect(Screen.width / 8, Screen.height / 8, Screen.width / 8 * 6, Screen.height / 8 * 6), "Available Frisbees");
		for (int i = 0; i < frisbees.Length; i++)
		{
			// Buttons sit 150 pixels apart horizontally, one per frisbee, and pass their loop
			// index on as the weapon index.
			if (GUIHandler.button(Screen.width / 8 + Screen.width / 32 + i * 150, Screen.height / 8 + Screen.height / 32, 130, 70, frisbeeNameExtract(frisbees[i].ToString())))
			{
				addItemToPlayer(i);
			}
		}
	}

	public override void addItemToPlayer(int weaponIndex)
	{
		if (!canSell(50))
		{
			return;
		}
		loadout loadout = (loadout)GameObject.Find("Controller").GetComponent(typeof(loadout));
		InventoryWeapon inventoryWeapon = (InventoryWeapon)weapons[weaponIndex];
		if (!canSell(inventoryWeapon.cost))
		{
			return;
		}
		for (int i = 0; i < loadout.weapons.length; i++)
		{
			InventoryWeapon ownedWeapon = (InventoryWeapon)loadout.weapons[i];
			if (inventoryWeapon.weaponName == ownedWeapon.weaponName)
			{
				// A full frisbee gets no ammo from addAmmoToFrisbee, so it is not charged for.
				if (ownedWeapon.ammoCounter.ammo == ownedWeapon.ammoCounter.ammoIncrement)
				{
					return;
				}
				addAmmoToFrisbee(i);
				Global.balance -= inventoryWeapon.cost;
				return;
			}
		}
		// A new frisbee costs 10 more than its listed price.
		if (!canSell(inventoryWeapon.cost + 10))
		{
			return;
		}
		// The store's own InventoryWeapon object is placed in the loadout, not a new one.
		loadout.weapons.Add(weapons[weaponIndex]);
		Global.balance -= inventoryWeapon.cost + 10;
	}

	public override void addAmmoToFrisbee(int weaponIndex)
	{
		loadout loadout = (loadout)GameObject.Find("Controller").GetComponent(typeof(loadout));
		InventoryWeapon inventoryWeapon = (InventoryWeapon)loadout.weapons[weaponIndex];
		if (inventoryWeapon.ammoCounter.ammo != inventoryWeapon.ammoCounter.ammoIncrement)
		{
			inventoryWeapon.ammoCounter.getMoreAmmo();
		}
	}

	public override bool canSell(int price)
	{
		return Global.balance >= price;
	}
}
