/*
 * Base timer that reports progress as a raw ratio, which getValue clamps to between 0 and 1.
 */
using UnityEngine;

[System.Serializable]
public class Timer{

	public Timer() {}

	public virtual float getRawValue() {
		return 1;
	}

	public virtual float getValue() {
		return getRawValue() > 1 ? 1: getRawValue() < 0 ? 0 : getRawValue();
	}
}
