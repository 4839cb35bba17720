using UnityEngine;

/// <summary>
/// Sits on whatever can be hurt, and hands each hit to the healthManager beside it.
/// </summary>
[System.Serializable]
public class damageListener : MonoBehaviour {
	
	public void getShot (int amount, Transform source) {
		((healthManager) this.GetComponent(typeof(healthManager))).dealDamage(amount, source);
	}
	
	/*
	Explosions send this message upwards from what they hit; they name no source
	*/
	public void ApplyDamage (float amount) {
		getShot((int) amount, null);
	}
}
