using UnityEngine;

/// <summary>
/// Singleton that remembers which of the nine tutorials the running game has shown. SaveGame
/// stores the flags and marks the seen ones again on load.
/// </summary>
public class Tutorial : MonoBehaviour
{

	public static Tutorial instance = null;

	private bool introTut = false;
	private bool vacTut = false;
	private bool virTut = false;
	private bool storTut = false;
	private bool labTut = false;
	private bool contTut = false;
	private bool dnaTut = false;
	private bool liqTut = false;
	private bool postLiqTut = false;

	void Awake()
	{
		// The first instance becomes the shared one, and any later copy destroys its own
		// GameObject.
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}

		// Keeps the flags alive across scene loads, so a tutorial is shown once per game.
		DontDestroyOnLoad(gameObject);
	}

	public bool getIntroTut()
	{
		return introTut;
	}

	public void sawIntroTut()
	{
		introTut = true;
	}

	public bool getVacTut()
	{
		return vacTut;
	}

	public void sawVacTut()
	{
		vacTut = true;
	}

	public bool getVirTut()
	{
		return virTut;
	}

	public void sawVirTut()
	{
		virTut = true;
	}

	public bool getStorTut()
	{
		return storTut;
	}

	public void sawStorTut()
	{
		storTut = true;
	}

	public bool getLabTut()
	{
		return labTut;
	}

	public void sawLabTut()
	{
		labTut = true;
	}

	public bool getContTut()
	{
		return contTut;
	}

	public void sawContTut()
	{
		contTut = true;
	}

	public bool getDNATut()
	{
		return dnaTut;
	}

	public void sawDNATut()
	{
		dnaTut = true;
	}

	public bool getLiqTut()
	{
		return liqTut;
	}

	public void sawLiqTut()
	{
		liqTut = true;
	}

	public bool getPostLiqTut()
	{
		return postLiqTut;
	}

	public void sawPostLiqTut()
	{
		postLiqTut = true;
	}
}
