/*
 * Drives a legacy Animation: Start sets looping defaults with a one-shot "shoot" clip, and
 * SetSpeed cross-fades to "run" or "idle" from the given speed.
 */
using System;

[Serializable]
public class AIAnimation : global::UnityEngine.MonoBehaviour
{
	public float minimumRunSpeed;

	public AIAnimation()
	{
		this.minimumRunSpeed = 1.0f;
	}

	public virtual void Start()
	{
		this.animation.wrapMode = global::UnityEngine.WrapMode.Loop;
		this.animation["shoot"].wrapMode = global::UnityEngine.WrapMode.Once;
		this.animation["idle"].layer = -1;
		this.animation["walk"].layer = -1;
		this.animation["run"].layer = -1;
		this.animation.Stop();
	}

	public virtual void SetSpeed(float speed)
	{
		// A speed exactly equal to minimumRunSpeed still picks "idle".
		if (speed > minimumRunSpeed)
			this.animation.CrossFade("run");
		else
			this.animation.CrossFade("idle");
	}
}
