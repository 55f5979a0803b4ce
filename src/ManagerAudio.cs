/*
 * Keeps one audio controller alive across scene loads: the first instance is stored in the static
 * instance field and any later one destroys its own GameObject. The saved sound preference is
 * mirrored into GlobalGame.sound_state, which gates starting both effects and music; clips are
 * chosen by int position, and the two enums name positions counted from 0.
 */
using UnityEngine;

public class ManagerAudio : MonoBehaviour
{
	//INSTRUMENTO PARA CONTROLAR EL AUDIO EN UNITY

	public static ManagerAudio instance = null;

	public AudioClip[] clips;
	public AudioClip[] clipsMusic;

	public AudioSource audioSourceMusic;

	public AudioSource audioSourceEffect;

	public enum SoundsEffects
	{
		TAPSTART = 0,
		PLAYER = 1,
		SELECTION = 2,
		OPTIONS = 3,
		CERRAR = 4,
		RETRY = 5,
		CONTINUE = 6,
		NOADS = 7,
		BLOCK = 8,
		STARTGAME = 9,
		BAD1 = 10,
		BAD2 = 11,
		BAD3 = 12,
		CARTELBAD1=13,
		CARTELBAD2=14,
		CARTELBAD3=15,
		CARTELBAD4=16,
		CARTELBAD5=17,
		CARTELGOOD1=18,
		CARTELGOOD2=19,
		CARTELGOOD3=20,
		CARTELGOOD4=21,
		CARTELGOOD5=22,
		GOODTUTORIAL=23,
		BADTUTORIAL=24,
	}


	public enum Musics
	{
		MENU = 0,
		GARAGE = 1,
		TUNNEL = 2,
		CLUB = 3,
        CREDITS = 4,
	}

	void Awake()
	{
		//PARA NO ELIMINAR EL OBJETO QUE CONTIENE ESTE SCRIPT DEL SCENEMANAGER

		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			// Destroy is deferred to the end of the frame, so the rest of Awake still runs for
			// this duplicate.
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);

		CheckSoundStatus();
	}

	public void CheckSoundStatus()
	{
		// A missing key counts as ON, and any stored value other than ON means sound off.
		GlobalGame.sound_state = PlayerPrefs.GetString(GlobalGame.PREF_SOUND, "ON") == "ON";
	}

	public void SetSoundStatus()
	{
		if (PlayerPrefs.GetString(GlobalGame.PREF_SOUND, "ON") == "ON")
		{
			PlayerPrefs.SetString(GlobalGame.PREF_SOUND, "OFF");
		}
		else
		{
			PlayerPrefs.SetString(GlobalGame.PREF_SOUND, "ON");
		}
		GlobalGame.sound_state = PlayerPrefs.GetString(GlobalGame.PREF_SOUND, "ON") == "ON";
	}

	public float GetClipDuration(int pos)
	{
		return clips[pos].length;
	}

	// Method called from any script containing a field referencing to this GameManager 
	//sound effects management
	public void PlayEffect(int pos)
	{
		if (GlobalGame.sound_state)
		{
			// While an effect is still playing, a new request is dropped, not queued or cut over.
			if (!audioSourceEffect.isPlaying)
			{
				audioSourceEffect.clip = clips[pos];
				audioSourceEffect.Play();
			}
		}
	}

	//MUSIC MANAGEMENT
	public void PlayMusic(int music)
	{
		if (GlobalGame.sound_state)
		{
			audioSourceMusic.clip = clipsMusic[music];
			audioSourceMusic.Play();
		}
	}

	public bool isPlaying()
	{
		return audioSourceMusic.isPlaying;
	}

	public void StopMusic()
	{
		audioSourceMusic.Stop();
	}

	//GENERAL MANAGEMENT
	public void PlayAllSound()
	{
		AudioListener.pause = false;
	}

	public void StopAllSound()
	{
		// Pausing the listener silences every source regardless of sound_state and leaves the
		// saved preference unchanged.
		AudioListener.pause = true;
	}
}
