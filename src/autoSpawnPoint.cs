using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Placed in a map at each spawn place: the one tagged Respawn is the player's, every other one is
/// an enemy spawn point.
/// </summary>
[System.Serializable]
public class autoSpawnPoint : MonoBehaviour {
	
	public static Vector3 playerSpawnPoint;
	public static UnityScript.Lang.Array spawnPoints = new UnityScript.Lang.Array();
	
	public void Awake () {
		if (this.gameObject.tag == "Respawn")
			playerSpawnPoint = this.transform.position;
		else
			spawnPoints.Add(this.transform.position);
	}
	
	/*
	Forget the enemy spawn points
	*/
	public static void clearExisting () {
		spawnPoints = new UnityScript.Lang.Array();
	}
	
	/*
	Returns [number of reinforcement rounds, indexes of the first batch, the farthest from the player first];
	each reinforcement round spawns one enemy at every spawn point
	*/
	public static UnityScript.Lang.Array getBestConfiguration (Transform player, int count) {
		List<int> order = new List<int>();
		for (int i = 0; i < spawnPoints.length; i++)
			order.Add(i);
		order.Sort((a, b) => Vector3.Distance((Vector3) spawnPoints[b], player.position).CompareTo(
			Vector3.Distance((Vector3) spawnPoints[a], player.position)));
		
		UnityScript.Lang.Array firstBatch = new UnityScript.Lang.Array();
		for (int i = 0; i < order.Count && i < count; i++)
			firstBatch.Add(order[i]);
		
		// The rest of count, in whole rounds, rounded up
		int rounds = spawnPoints.length == 0 ? 0 : (count - firstBatch.length + spawnPoints.length - 1) / spawnPoints.length;
		
		UnityScript.Lang.Array configuration = new UnityScript.Lang.Array();
		configuration.Add(rounds);
		configuration.Add(firstBatch);
		return configuration;
	}
}
