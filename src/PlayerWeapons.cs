/*
 * Switches between weapons held as child objects. Keys 1 and 2 activate child 0 or child 1 and
 * deactivate the rest, and holding Fire1 broadcasts Fire down the hierarchy every frame.
 */
using System;

[Serializable]
public class PlayerWeapons : global::UnityEngine.MonoBehaviour
{
	public PlayerWeapons()
	{
	}

	public virtual void Start()
	{
		this.SelectWeapon(0);
	}

	public virtual void Update()
	{
		// Send Fire Message to all children
		if (global::UnityEngine.Input.GetButton("Fire1"))
		{
			this.BroadcastMessage("Fire");
		}
		// Select Weapon
		if (global::UnityEngine.Input.GetKeyDown("1"))
		{
			this.SelectWeapon(0);
		}
		else
		{
			if (global::UnityEngine.Input.GetKeyDown("2"))
			{
				this.SelectWeapon(1);
			}
		}
	}

	public virtual void SelectWeapon(int index)
	{
		var i = 0;
		// An index outside the child range deactivates every child.
		while (i < this.transform.childCount)
		{
			// Activate the selected weapon
			if (i == index)
			{
				this.transform.GetChild(i).gameObject.SetActiveRecursively(true);
			}
			else
			{
				this.transform.GetChild(i).gameObject.SetActiveRecursively(false);
			}
			++i;
		}
	}
}
