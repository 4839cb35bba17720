using UnityEngine;

/// <summary>
/// Marks its object as a waypoint.
/// </summary>
[System.Serializable]
public class autoWayPoint : MonoBehaviour {
}
