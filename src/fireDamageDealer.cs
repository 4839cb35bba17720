using UnityEngine;

/// <summary>
/// The burning part of a fireball: hurts every Player-tagged thing that enters its trigger.
/// </summary>
[System.Serializable]
public class fireDamageDealer : MonoBehaviour {
	
	public Transform creator;
	public int damage;
	
	public void OnTriggerEnter (Collider other) {
		if (other.tag == "Player")
			((damageListener) other.GetComponent(typeof(damageListener))).getShot(damage, creator);
	}
}
