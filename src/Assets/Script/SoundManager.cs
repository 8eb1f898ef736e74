/*
 * Holds the BGM and SE clips and plays them through two AudioSources. Music uses a per-track loop
 * flag, and effects use one-shots that can overlap.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource bgmSource;
	public AudioSource seSource;
	public AudioClip[] bgmtrack = new AudioClip[8];
	public AudioClip[] setrack = new AudioClip[20];
	public bool[] bgmloopf = {true,true,true,true,true,true,true,false};

	void Start () {
	}

	public void bgmPlay( int track,float vol ){
		bgmSource.clip = bgmtrack[track];
		bgmSource.volume = vol;
		// Looping comes from bgmloopf, whose last entry (index 7) is false, so that track plays
		// once.
		bgmSource.loop = bgmloopf[track];
		bgmSource.Play();
	}

	public void bgmVolC( float vol ){
		bgmSource.volume = vol;
	}

	public void bgmStop(){
		bgmSource.Stop();
	}

	public bool bgmCheck(){
		return( bgmSource.isPlaying );
	}

	public void sePlay( int track,float vol = 0.75f ){
		seSource.PlayOneShot(setrack[track],vol);
	}
}
