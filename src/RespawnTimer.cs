/*
 * Counts frame time upward through update, with getRawValue giving the elapsed time as a fraction
 * of maxRespawnTime.
 */
using UnityEngine;

[System.Serializable]
public class RespawnTimer: Timer{

	public float maxRespawnTime;
	private float respawnTime;

	public RespawnTimer (float m){
		maxRespawnTime = m;
		respawnTime = 0;
	}

	public virtual void update(){
		if(respawnTime < 4)
			respawnTime += Time.deltaTime; 
	}

	public override float getRawValue(){
		return respawnTime/maxRespawnTime;
	}

}
