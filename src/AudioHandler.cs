/*
 * Plays one of four assigned clips through PlayOneShot on this object's AudioSource, so
 * overlapping sounds layer instead of cutting each other off.
 */
using System;

[Serializable]
public class AudioHandler : global::UnityEngine.MonoBehaviour
{
	public global::UnityEngine.AudioClip hurtNoise;
	
	public global::UnityEngine.AudioClip endGame;
	
	public global::UnityEngine.AudioClip deathNoise;
	
	public global::UnityEngine.AudioClip frisbeeToss;
	
	public AudioHandler()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void playFrisbeeToss()
	{
		// Each play method needs an AudioSource component on this GameObject for this.audio to
		// resolve.
		this.audio.PlayOneShot(this.frisbeeToss);
	}

	public virtual void playHurtNoise()
	{
		this.audio.PlayOneShot(this.hurtNoise);
	}

	public virtual void playEndGame()
	{
		this.audio.PlayOneShot(this.endGame);
	}

	public virtual void playDeathNoise()
	{
		this.audio.PlayOneShot(this.deathNoise);
	}
}
