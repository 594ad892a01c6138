/*
 * Keeps one static unlocked flag per upgrade for the whole run, looked up by short string keys.
 * setNew clears every flag, unlock sets the flag whose key matches, and hasUnlocked reads it;
 * VacComponent checks the gamma key when computing cure percentages.
 */
using UnityEngine;

public static class UpgradeTracker
{
	/// <summary>
	/// Static, so the flags persist across scenes until setNew resets them.
	/// </summary>
	private static bool research;
	private static bool sales; 
	private static bool coldstorage;
	private static bool deepstorage;
	private static bool liquidstorage;
	private static bool gamma;
	private static bool level4;
	private static bool expandedstorage;
	private static bool extrastorage;

	public static void setNew()
	{
		research = false;
		sales = false;
		coldstorage = false;
		deepstorage = false;
		liquidstorage = false;
		gamma = false;
		level4 = false;
		expandedstorage = false;
		extrastorage = false;
	}

	/// <summary>
	/// Keys are cold, deep, level, expanded and extra rather than the field names; an unknown key
	/// returns false.
	/// </summary>
	public static bool hasUnlocked(string name)
	{
		if (name.Equals("research"))
		{
			return research;
		}
		else if (name.Equals("sales"))
		{
			return sales;
		}
		else if (name.Equals("cold"))
		{
			return coldstorage;
		}
		else if (name.Equals("deep"))
		{
			return deepstorage;
		}
		else if (name.Equals("liquid"))
		{
			return liquidstorage;
		}
		else if (name.Equals("gamma"))
		{
			return gamma;
		}
		else if (name.Equals("level"))
		{
			return level4;
		}
		else if (name.Equals("expanded"))
		{
			return expandedstorage;
		}
		else if (name.Equals("extra"))
		{
			return extrastorage;
		}
		return false;
	}

	/// <summary>
	/// An unknown key is ignored, and unlocking a flag that is already set changes nothing.
	/// </summary>
	public static void unlock(string name)
	{
		if (name.Equals("research"))
		{
			research = true;
		}
		else if (name.Equals("sales"))
		{
			sales = true;
		}
		else if (name.Equals("cold"))
		{
			coldstorage = true;
		}
		else if (name.Equals("deep"))
		{
			deepstorage = true;
		}
		else if (name.Equals("liquid"))
		{
			liquidstorage = true;
		}
		else if (name.Equals("gamma"))
		{
			gamma = true;
		}
		else if (name.Equals("level"))
		{
			level4 = true;
		}
		else if (name.Equals("expanded"))
		{
			expandedstorage = true;
		}
		else if (name.Equals("extra"))
		{
			extrastorage = true;
		}
	}
}
