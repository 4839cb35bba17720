/*
 * Tracks how long a powerup has run: once switched on, update adds frame time up to the maximum,
 * and getRawValue reports the fraction of that maximum used.
 */
using UnityEngine;

[System.Serializable]
public class PowerupTimer: Timer{

	public float maxPowerupTime;
	private float powerupTime;
	public bool activated;

	public PowerupTimer(float t){
		maxPowerupTime = t;
		reset();
	}

	public virtual void setOn(bool flag){
		activated = flag;
	}

	public virtual void reset(){
		powerupTime = 0;
		setOn(false);
	}

	public override float getRawValue(){
		return powerupTime/maxPowerupTime;
	}

	public virtual void update(){
		if(activated && powerupTime < maxPowerupTime)
			powerupTime += Time.deltaTime;
	}
}
