/*
 * Counts shots for one weapon. A starting count of zero, or Global.infiniteAmmo, makes it
 * infinite, and a refill restores the starting count.
 */
using System;

[Serializable]
public class AmmoCounter
{
	public int ammo;

	public bool isInfinite;
	
	public readonly int ammoIncrement;

	public AmmoCounter(int startingAmmo)
	{
		ammo = startingAmmo;
		ammoIncrement = ammo;
		isInfinite = (startingAmmo == 0) || Global.infiniteAmmo;
	}

	public virtual void takeShot()
	{
		if (!isInfinite) {ammo--;};
	}

	public virtual bool hasEnoughAmmo()
	{
		return ((ammo > 0) || (isInfinite));
	}

	public virtual void getMoreAmmo()
	{
		ammo = ammoIncrement;
	}
}
