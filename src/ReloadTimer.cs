/*
 * Cooldown that fills with frame time up to its maximum; canShoot is true once it is full, and
 * takeShot empties it again.
 */
using UnityEngine;

[System.Serializable]
public class ReloadTimer: Timer{

	public float maxReloadTime;
	private float reloadTime;

	/// <summary>
	/// reloadTime starts at 0, so canShoot stays false until update has filled the timer.
	/// </summary>
	public ReloadTimer(float t){
		maxReloadTime = t;
	}

	public virtual bool canShoot(){
		return reloadTime >= maxReloadTime;
	}

	public virtual void takeShot(){
		reloadTime = 0;
	}

	public virtual void update(){
		if(reloadTime < maxReloadTime)
			reloadTime += Time.deltaTime;
	}

	public override float getRawValue(){
		return reloadTime/maxReloadTime;
	}
}
