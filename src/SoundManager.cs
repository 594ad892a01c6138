/*
 * Plays the game's music and sound effects through two AudioSources and keeps volume and mute
 * settings in PlayerPrefs across sessions. The first instance registers itself in the static field
 * during Awake and survives scene loads. Callers switch music by loading a clip from Resources
 * under Music/ and playing it, or play an effect clip on the second source. A muted source is held
 * at volume 0 while its saved volume is kept, so unmuting can restore it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

	/// <summary>
	/// Set by the first Awake to run; a later copy that finds another instance here destroys its
	/// own GameObject.
	/// </summary>
	public static SoundManager instance = null;
	public AudioSource fxSource;
	public AudioSource musicSource;

	[SerializeField] private AudioClip buttonClick;

	private int curMorLevel;
	private bool musicMuted;
	private bool fxMuted;

	[SerializeField] private AudioClip errorFX;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);

		// Saved volumes are applied first, so the mute checks below can override them with 0
		// without losing the stored value.
		if (PlayerPrefs.HasKey("FXVolume"))
		{
			fxSource.volume = PlayerPrefs.GetFloat("FXVolume");
		}

		if (PlayerPrefs.HasKey("MusicVolume"))
		{
			musicSource.volume = PlayerPrefs.GetFloat("MusicVolume");
		}

		// Without a saved flag the source starts unmuted.
		if (PlayerPrefs.HasKey("MusicMuted"))
		{
			musicMuted = GetBool("MusicMuted");
		}
		else
		{
			musicMuted = false;
		}

		if (musicMuted)
		{
			musicSource.volume = 0.0f;
		}

		if (PlayerPrefs.HasKey("FXMuted"))
		{
			fxMuted = GetBool("FXMuted");
		}
		else
		{
			fxMuted = false;
		}

		if (fxMuted)
		{
			fxSource.volume = 0.0f;
		}

		curMorLevel = 0;
	}

	public void atMenu()
	{
		musicSource.clip = Resources.Load<AudioClip>("Music/menu");
		musicSource.Play();
	}

	public void Intro()
	{
		musicSource.clip = Resources.Load<AudioClip>("Music/intro");
		musicSource.Play();
	}

	public void Outro(bool isGood)
	{
		if (isGood)
		{
			musicSource.clip = Resources.Load<AudioClip>("Music/outroGood");
		}
		else
		{
			musicSource.clip = Resources.Load<AudioClip>("Music/outroEvil");
		}
		musicSource.Play();
	}

	public int getCurMoralLevel()
	{
		return curMorLevel;
	}

	/// <summary>
	/// Picks a track from mor: 1 to 4 select good1 to good4, -1 to -4 select evil1 to evil4, and
	/// any other value adds no name to the Music/ prefix.
	/// </summary>
	public void inGame(int mor)
	{
		string path = "Music/";

		switch (mor)
		{
			case 4:
				path += "good4";
				break;
			case 3:
				path += "good3";
				break;
			case 2:
				path += "good2";
				break;
			case 1:
				path += "good1";
				break;
			case -1:
				path += "evil1";
				break;
			case -2:
				path += "evil2";
				break;
			case -3:
				path += "evil3";
				break;
			case -4:
				path += "evil4";
				break;
		}

		musicSource.clip = Resources.Load<AudioClip>(path);
		musicSource.Play();

		curMorLevel = mor;
	}

	public void createVirus()
	{
		musicSource.clip = Resources.Load<AudioClip>("Music/virus");
		musicSource.Play();
	}

	public void createVaccine()
	{
		musicSource.clip = Resources.Load<AudioClip>("Music/vaccine");
		musicSource.Play();
	}

	public void DNAGame()
	{
		musicSource.clip = Resources.Load<AudioClip>("Music/dnagame");
		musicSource.Play();
	}

	public void judgeGame(bool isGood)
	{
		if (isGood)
		{
			musicSource.clip = Resources.Load<AudioClip>("Music/judgeGood");	
		}
		else
		{
			musicSource.clip = Resources.Load<AudioClip>("Music/judgeEvil");
		}
		musicSource.Play();
	}

	public void PressButton()
	{
		fxSource.clip = buttonClick;
		fxSource.Play();
	}

	public void playFX(AudioClip fx)
	{
		fxSource.clip = fx;
		fxSource.Play();
	}

	public void error()
	{
		fxSource.clip = errorFX;
		fxSource.Play();
	}

	/// <summary>
	/// Unlike the Resources-based methods, this takes its clip from the caller and stops the
	/// current music before swapping it.
	/// </summary>
	public void setBG(AudioClip bg)
	{
		musicSource.Stop();
		musicSource.clip = bg;
		musicSource.Play();
	}

	/// <summary>
	/// While effects are muted the source stays at 0 and only the saved value changes; muteFX
	/// applies that value when unmuting.
	/// </summary>
	public void updateFXVol(float val)
	{
		if (!fxMuted)
		{
			fxSource.volume = val;
		}
		PlayerPrefs.SetFloat("FXVolume", val);
		PlayerPrefs.Save();
	}

	public void updateMusicVol(float val)
	{
		if (!musicMuted)
		{
			musicSource.volume = val;
		}
		PlayerPrefs.SetFloat("MusicVolume", val);
		PlayerPrefs.Save();
	}

	public void muteMusic()
	{
		musicMuted = !musicMuted;

		if (musicMuted)
		{
			musicSource.volume = 0.0f;
		}
		else
		{
			// Restores the saved volume; if none was ever saved, PlayerPrefs.GetFloat returns 0,
			// so the music stays silent.
			musicSource.volume = PlayerPrefs.GetFloat("MusicVolume");
		}

		SetBool("MusicMuted", musicMuted);
		PlayerPrefs.Save();
	}

	public void muteFX()
	{
		fxMuted = !fxMuted;

		if (fxMuted)
		{
			fxSource.volume = 0.0f;
		}
		else
		{
			fxSource.volume = PlayerPrefs.GetFloat("FXVolume");
		}

		SetBool("FXMuted", fxMuted);
		PlayerPrefs.Save();
	}

	public float getFXVol()
	{
		return PlayerPrefs.GetFloat("FXVolume");
	}

	public float getMusicVol()
	{
		return PlayerPrefs.GetFloat("MusicVolume");
	}

	public bool getFXMuted()
	{
		return GetBool("FXMuted");
	}

	public bool getMusicMuted()
	{
		return GetBool("MusicMuted");
	}

	/// <summary>
	/// Any stored int other than 1 reads as false, including the 0 that PlayerPrefs.GetInt returns
	/// for a missing key.
	/// </summary>
	private bool GetBool(string name)
	{
		int boolAsInt = PlayerPrefs.GetInt(name);
		return boolAsInt == 1;
	}

	private void SetBool(string name, bool val)
	{
		int boolAsInt;

		if (val == true)
		{
			boolAsInt = 1;
		}
		else
		{
			boolAsInt = 0;
		}

		PlayerPrefs.SetInt(name, boolAsInt);
		PlayerPrefs.Save();
	}
}
