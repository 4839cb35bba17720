/*
 * Plays the backgroundMusic clips in sequence, starting the next one about eight seconds before
 * the current clip ends and wrapping to the first after the last.
 */
using System;
using UnityEngine;

[Serializable]
public class DJOfAudio : MonoBehaviour
{
	public AudioClip[] backgroundMusic;
	
	private int loopNum;
	
	public DJOfAudio()
	{
	}

	public virtual void Start()
	{
		this.loopNum = 0;
		this.audio.clip = this.backgroundMusic[this.loopNum];
		this.audio.Play();
	}

	public virtual void Update()
	{
		if (this.audio.time <= (this.audio.clip.length - 8))
		{
			Debug.Log("Song is playing " + this.audio.time);
		}
		else
		{
			// loopNum keeps growing; the modulo below maps it back into the array's index range.
			this.loopNum=this.loopNum+1;
			this.audio.clip = this.backgroundMusic[this.loopNum % this.backgroundMusic.Length];
			this.audio.Play();
			Debug.Log("switching clip");
		}
		Debug.Log(this.loopNum % this.backgroundMusic.Length);
	}
}
