/*
 * Plays music and sound effects through two AudioSources on one object, exposed as static methods.
 * The first instance's Awake copies the inspector clips and the object's AudioSource components
 * into static fields; later instances change nothing. Every play or stop call does nothing unless
 * the saved volume setting equals 1.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioClip imenu;
	public AudioClip igame;
	public AudioClip iclick;
	public AudioClip ideath;

	static AudioClip menu,game,click,death;
	static private AudioSource source1,source2;
	static private bool audio_active=false;
	static private bool[] loop = { true, false };
	static float[] volumi = { 0.5f , 1 , 1 , 0.9f };

	void Awake () {
		if (!audio_active){
			audio_active=true;
			menu=imenu;
			game=igame;
			click=iclick;
			death=ideath;
			// The object needs at least two AudioSource components: the first carries songs, the
			// second effects.
			source1 = gameObject.GetComponents<AudioSource>()[0];
			source2 = gameObject.GetComponents<AudioSource>()[1];
		}
	}

	void Start() {
	}

	void Update () {
	}

	static public void PlaySong(Songs s){
		if (SecurePlayerPrefs.GetInt(Keys.volume)==1){
			if (s == Songs.menu){
				source1.clip = menu;
			}else{
				source1.clip = game;
			}
			if (!source1.isPlaying){
				source1.Play();
				source1.loop=loop[(int)s];
				source1.volume=volumi[(int)s];
			}
		}
	}

	static public void PlayEffect(Effects s){
		if (SecurePlayerPrefs.GetInt(Keys.volume)==1){
			if (s == Effects.click){
				source2.clip = click;
			}else{
				source2.clip = death;
			}
			source2.Play ();
			// Effects index volumi from position 2, after the two song entries, so an Effects
			// value of 0 reads 1 and a value of 1 reads 0.9.
			source2.volume=volumi[(int)s+2];
		}
	}

	static public void StopSong(){
		if (SecurePlayerPrefs.GetInt(Keys.volume)==1){
			if (source1.isPlaying)
				source1.Stop();
		}
	}

	static public void StopEffects(Songs s){
		if (SecurePlayerPrefs.GetInt(Keys.volume)==1){
			if (source2.isPlaying)
				source2.Stop();
		}
	}

	public static void SetSongVolume (float f){
		source1.volume = f;
	}


	public static void SetEffectVolume (float f){
		source2.volume = f;
	}	

	public static float GetSongVolume (){
		return source1.volume;
	}
	
	
	public static float GetEffectVolume (){
		return source2.volume;
	}	
}
