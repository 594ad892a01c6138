/*
 * Models one vaccine component with a category, a level, an amplification count, a sprite, a
 * cure-percentage range and a rolled cure percentage. The constructors take the range from
 * Vaccine's general percentages, add 0.5 per amp, and raise both bounds by 5% once the gamma
 * upgrade is unlocked in UpgradeTracker. setCurePercent rolls the actual percentage for a
 * population type from its own tables, independent of the stored range, then applies the same amp
 * bonus and gamma increase.
 */
using UnityEngine;

public class VacComponent : Object
{
	/// <summary>
	/// Amplification count; each step adds 0.5 to the cure bounds and to the rolled percent.
	/// </summary>
	private int lvl;
	private int amp;
	private Sprite image;
	private Vaccine.Category type;
	/// <summary>
	/// Lower and upper cure bounds after the amp and gamma adjustments, read back through
	/// getMinCure and getMaxCure.
	/// </summary>
	private float mincurePerc;
	private float maxcurePerc;
	/// <summary>
	/// Set only by setCurePercent, from the population tables rather than from mincurePerc and
	/// maxcurePerc.
	/// </summary>
	public float curePercent;
	/// <summary>
	/// Scale factor that travels with the sprite, copied from the CompSprite that is passed in or
	/// looked up.
	/// </summary>
	public float sizeMod;


	/// <summary>
	/// Pairs a sprite with its size factor so both can be passed to the constructor or returned
	/// from VacSprites.getImage together.
	/// </summary>
	public class CompSprite
	{
		public Sprite image;
		public float sizeMod;

		public CompSprite(Sprite img, float size)
		{
			image = img;
			sizeMod = size;
		}
	}

	/// <summary>
	/// Takes an already chosen sprite and starts at amp 0, so only the gamma bonus changes the
	/// general bounds.
	/// </summary>
	public VacComponent(Vaccine.Category intype, int lvl, CompSprite img)
	{
		type = intype;
		this.lvl = lvl;
		amp = 0;
		image = img.image;
		sizeMod = img.sizeMod;
		// The general minimum depends on category and level, while the maximum depends on level
		// only.
		mincurePerc = Vaccine.getGeneralMinPercent(intype, lvl);
		maxcurePerc = Vaccine.getGeneralMaxPercent(lvl);
		
		// The gamma bonus is proportional: a bound of 2 becomes 2.1 and a bound of 0.5 becomes
		// 0.525.
		if (UpgradeTracker.hasUnlocked("gamma"))
		{
			float addMin = mincurePerc * 0.05f;
			float addMax = maxcurePerc * 0.05f;
			mincurePerc += addMin;
			maxcurePerc += addMax;
		}


	}

	/// <summary>
	/// Builds a component with a given amp and looks up its sprite from its category, position and
	/// level.
	/// </summary>
	public VacComponent(Vaccine.Category intype, int lvl, int inamp, int pos)
	{
		type = intype;
		this.lvl = lvl;
		amp = inamp;
		mincurePerc = Vaccine.getGeneralMinPercent(intype, lvl);
		maxcurePerc = Vaccine.getGeneralMaxPercent(lvl);

		CompSprite img = VacSprites.getImage(type, pos, this.lvl);
		image = img.image;
		sizeMod = img.sizeMod;

		// Added before the gamma step, so gamma also scales the amp bonus: a general minimum of 2
		// with amp 2 becomes 3, then 3.15.
		float totalPercAdd = amp * 0.5f;

		mincurePerc += totalPercAdd;
		maxcurePerc += totalPercAdd;

		if (UpgradeTracker.hasUnlocked("gamma"))
		{
			float addMin = mincurePerc * 0.05f;
			float addMax = maxcurePerc * 0.05f;
			mincurePerc += addMin;
			maxcurePerc += addMax;
		}
	}
	
	/// <summary>
	/// this is used to create a dummy VacComponent for deciding on different COmponents, not gonna be assigned sprites
	/// </summary>
	public VacComponent(Vaccine.Category intype, int lvl)
	{
		// Only type and level are set; amp, the bounds and the size factor stay 0 and the sprite
		// stays null.
		type = intype;
		this.lvl = lvl;
	}

	/// <summary>
	/// Replaces the earlier amp bonus on the bounds with lvl times 0.5, so calling it twice with
	/// the same level changes nothing.
	/// </summary>
	public void SetAmp(int lvl)
	{
		// Adds only the difference in amp, not scaled by gamma: going from amp 1 to amp 3 adds (3
		// - 1) * 0.5 = 1.0 to each bound, and going back to 1 subtracts it again.
		float additionalPerc = (lvl - amp)*0.5f;
		amp = lvl;
		mincurePerc += additionalPerc;
		maxcurePerc += additionalPerc;
	}

	public int getAmp()
	{
		return amp;
	}

    public float getMinCure()
    {
        return mincurePerc;
    }

    public float getMaxCure()
    {
        return maxcurePerc;
    }

	public Vaccine.Category getType()
	{
		return type;
	}

    public int getLevel()
    {
        return lvl;
    }

    /// <summary>
    /// Rolls curePercent for one population type, with bounds taken from nested tables keyed by
    /// population type, category and level 1 to 4.
    /// </summary>
    public void setCurePercent(Population.PopType target)
	{
		// Starting at 0 means any combination the tables do not cover, such as a level outside 1
		// to 4, leaves both bounds at 0 and triggers the log below.
		float min = 0; float max = 0;

		switch (target)
		{
			// Within each population type one category gets the strongest row, from 0.015 to 0.02
			// at level 1 up to 0.03 to 0.075 at level 4; for Country it is Tornado.
			case Population.PopType.Country:
				switch (type)
				{
					case Vaccine.Category.Cascade:
						switch (lvl)
						{
							case 1:
								min = 0.0125f;
								max = 0.0175f;
								break;
							case 2:
								min = 0.0175f;
								max = 0.03f;
								break;
							case 3:
								min = 0.02f;
								max = 0.04f;
								break;
							case 4:
								min = 0.025f;
								max = 0.06f;
								break;
						}
						break;
					case Vaccine.Category.Influx:
						switch (lvl)
						{
							case 1:
								min = 0.01f;
								max = 0.015f;
								break;
							case 2:
								min = 0.0125f;
								max = 0.025f;
								break;
							case 3:
								min = 0.015f;
								max = 0.035f;
								break;
							case 4:
								min = 0.02f;
								max = 0.05f;
								break;
						}
						break;
					case Vaccine.Category.Polar:
						switch (lvl)
						{
							case 1:
								min = 0.005f;
								max = 0.01f;
								break;
							case 2:
								min = 0.0075f;
								max = 0.015f;
								break;
							case 3:
								min = 0.01f;
								max = 0.025f;
								break;
							case 4:
								min = 0.0125f;
								max = 0.03f;
								break;
						}
						break;
					case Vaccine.Category.Spark:
						switch (lvl)
						{
							case 1:
								min = 0.0075f;
								max = 0.0125f;
								break;
							case 2:
								min = 0.01f;
								max = 0.02f;
								break;
							case 3:
								min = 0.0125f;
								max = 0.03f;
								break;
							case 4:
								min = 0.015f;
								max = 0.04f;
								break;
						}
						break;
					case Vaccine.Category.Tornado:
						switch (lvl)
						{
							case 1:
								min = 0.015f;
								max = 0.02f;
								break;
							case 2:
								min = 0.02f;
								max = 0.035f;
								break;
							case 3:
								min = 0.025f;
								max = 0.055f;
								break;
							case 4:
								min = 0.03f;
								max = 0.075f;
								break;
						}
						break;
				}
				break;
			// Tropical favours Cascade, and Tornado drops to the row that Cascade has under
			// Country.
			case Population.PopType.Tropical:

				switch (type)
				{
					case Vaccine.Category.Cascade:
						switch (lvl)
						{
							case 1:
								min = 0.015f;
								max = 0.02f;
								break;
							case 2:
								min = 0.0225f;
								max = 0.035f;
								break;
							case 3:
								min = 0.025f;
								max = 0.055f;
								break;
							case 4:
								min = 0.03f;
								max = 0.075f;
								break;
						}
						break;
					case Vaccine.Category.Influx:
						switch (lvl)
						{
							case 1:
								min = 0.01f;
								max = 0.015f;
								break;
							case 2:
								min = 0.0125f;
								max = 0.025f;
								break;
							case 3:
								min = 0.015f;
								max = 0.035f;
								break;
							case 4:
								min = 0.02f;
								max = 0.05f;
								break;
						}
						break;
					case Vaccine.Category.Polar:
						switch (lvl)
						{
							case 1:
								min = 0.005f;
								max = 0.01f;
								break;
							case 2:
								min = 0.0075f;
								max = 0.015f;
								break;
							case 3:
								min = 0.01f;
								max = 0.025f;
								break;
							case 4:
								min = 0.0125f;
								max = 0.03f;
								break;
						}
						break;
					case Vaccine.Category.Spark:
						switch (lvl)
						{
							case 1:
								min = 0.0075f;
								max = 0.0125f;
								break;
							case 2:
								min = 0.01f;
								max = 0.02f;
								break;
							case 3:
								min = 0.0125f;
								max = 0.03f;
								break;
							case 4:
								min = 0.015f;
								max = 0.04f;
								break;
						}
						break;
					case Vaccine.Category.Tornado:
						switch (lvl)
						{
							case 1:
								min = 0.0125f;
								max = 0.0175f;
								break;
							case 2:
								min = 0.0175f;
								max = 0.03f;
								break;
							case 3:
								min = 0.02f;
								max = 0.04f;
								break;
							case 4:
								min = 0.025f;
								max = 0.06f;
								break;
						}
						break;
				}
				break;


			// Hot favours Spark and moves Influx down to the row that Spark has under Country.
			case Population.PopType.Hot:

				switch (type)
				{
					case Vaccine.Category.Cascade:
						switch (lvl)
						{
							case 1:
								min = 0.0125f;
								max = 0.0175f;
								break;
							case 2:
								min = 0.0175f;
								max = 0.03f;
								break;
							case 3:
								min = 0.02f;
								max = 0.04f;
								break;
							case 4:
								min = 0.025f;
								max = 0.06f;
								break;
						}
						break;
					case Vaccine.Category.Influx:
						switch (lvl)
						{
							case 1:
								min = 0.0075f;
								max = 0.0125f;
								break;
							case 2:
								min = 0.01f;
								max = 0.02f;
								break;
							case 3:
								min = 0.0125f;
								max = 0.03f;
								break;
							case 4:
								min = 0.015f;
								max = 0.04f;
								break;
						}
						break;
					case Vaccine.Category.Polar:
						switch (lvl)
						{
							case 1:
								min = 0.005f;
								max = 0.01f;
								break;
							case 2:
								min = 0.0075f;
								max = 0.015f;
								break;
							case 3:
								min = 0.01f;
								max = 0.025f;
								break;
							case 4:
								min = 0.0125f;
								max = 0.03f;
								break;
						}
						break;
					case Vaccine.Category.Spark:
						switch (lvl)
						{
							case 1:
								min = 0.015f;
								max = 0.02f;
								break;
							case 2:
								min = 0.02f;
								max = 0.035f;
								break;
							case 3:
								min = 0.025f;
								max = 0.055f;
								break;
							case 4:
								min = 0.03f;
								max = 0.075f;
								break;
						}
						break;
					case Vaccine.Category.Tornado:
						switch (lvl)
						{
							case 1:
								min = 0.01f;
								max = 0.015f;
								break;
							case 2:
								min = 0.0125f;
								max = 0.025f;
								break;
							case 3:
								min = 0.015f;
								max = 0.035f;
								break;
							case 4:
								min = 0.02f;
								max = 0.05f;
								break;
						}
						break;
				}
				break;


			// Cold favours Polar and gives Spark the weakest row, the one Polar has under Country.
			case Population.PopType.Cold:

				switch (type)
				{
					case Vaccine.Category.Cascade:
						switch (lvl)
						{
							case 1:
								min = 0.01f;
								max = 0.015f;
								break;
							case 2:
								min = 0.0125f;
								max = 0.025f;
								break;
							case 3:
								min = 0.015f;
								max = 0.035f;
								break;
							case 4:
								min = 0.02f;
								max = 0.05f;
								break;
						}
						break;
					case Vaccine.Category.Influx:
						switch (lvl)
						{
							case 1:
								min = 0.0075f;
								max = 0.0125f;
								break;
							case 2:
								min = 0.01f;
								max = 0.02f;
								break;
							case 3:
								min = 0.0125f;
								max = 0.03f;
								break;
							case 4:
								min = 0.015f;
								max = 0.04f;
								break;
						}
						break;
					case Vaccine.Category.Polar:
						switch (lvl)
						{
							case 1:
								min = 0.015f;
								max = 0.02f;
								break;
							case 2:
								min = 0.02f;
								max = 0.035f;
								break;
							case 3:
								min = 0.025f;
								max = 0.055f;
								break;
							case 4:
								min = 0.03f;
								max = 0.075f;
								break;
						}
						break;
					case Vaccine.Category.Spark:
						switch (lvl)
						{
							case 1:
								min = 0.005f;
								max = 0.01f;
								break;
							case 2:
								min = 0.0075f;
								max = 0.015f;
								break;
							case 3:
								min = 0.01f;
								max = 0.025f;
								break;
							case 4:
								min = 0.0125f;
								max = 0.03f;
								break;
						}
						break;
					case Vaccine.Category.Tornado:
						switch (lvl)
						{
							case 1:
								min = 0.0125f;
								max = 0.0175f;
								break;
							case 2:
								min = 0.0175f;
								max = 0.03f;
								break;
							case 3:
								min = 0.02f;
								max = 0.04f;
								break;
							case 4:
								min = 0.025f;
								max = 0.06f;
								break;
						}
						break;
				}
				break;


			// City favours Influx, and Cascade takes the row that Influx has under Country.
			case Population.PopType.City:

				switch (type)
				{
					case Vaccine.Category.Cascade:
						switch (lvl)
						{
							case 1:
								min = 0.01f;
								max = 0.015f;
								break;
							case 2:
								min = 0.0125f;
								max = 0.025f;
								break;
							case 3:
								min = 0.015f;
								max = 0.035f;
								break;
							case 4:
								min = 0.02f;
								max = 0.05f;
								break;
						}
						break;
					case Vaccine.Category.Influx:
						switch (lvl)
						{
							case 1:
								min = 0.015f;
								max = 0.02f;
								break;
							case 2:
								min = 0.02f;
								max = 0.035f;
								break;
							case 3:
								min = 0.025f;
								max = 0.055f;
								break;
							case 4:
								min = 0.03f;
								max = 0.075f;
								break;
						}
						break;
					case Vaccine.Category.Polar:
						switch (lvl)
						{
							case 1:
								min = 0.005f;
								max = 0.01f;
								break;
							case 2:
								min = 0.0075f;
								max = 0.0125f;
								break;
							case 3:
								min = 0.01f;
								max = 0.025f;
								break;
							case 4:
								min = 0.0125f;
								max = 0.03f;
								break;
						}
						break;
					case Vaccine.Category.Spark:
						switch (lvl)
						{
							case 1:
								min = 0.0075f;
								max = 0.0125f;
								break;
							case 2:
								min = 0.01f;
								max = 0.02f;
								break;
							case 3:
								min = 0.0125f;
								max = 0.03f;
								break;
							case 4:
								min = 0.015f;
								max = 0.04f;
								break;
						}
						break;
					case Vaccine.Category.Tornado:
						switch (lvl)
						{
							case 1:
								min = 0.0125f;
								max = 0.0175f;
								break;
							case 2:
								min = 0.0175f;
								max = 0.03f;
								break;
							case 3:
								min = 0.02f;
								max = 0.04f;
								break;
							case 4:
								min = 0.025f;
								max = 0.06f;
								break;
						}
						break;
				}
				break;
		}

		// Only logs; the roll below still runs with the zero bounds.
		if (max == 0 || min == 0)
		{
			Debug.Log("PERCENT NOT FOUND");
		}

		float additionalPerc = amp*0.5f;
		
		// Random.Range with floats can return either end. Example: Country, Cascade, level 2, amp
		// 1 rolls within 0.0175 to 0.03; a roll of 0.02 plus 0.5 gives 0.52, and gamma raises it
		// to 0.546.
		curePercent = Random.Range (min, max);
		curePercent += additionalPerc;

		// Applied last, so the 5% scales both the roll and the amp bonus.
		if (UpgradeTracker.hasUnlocked("gamma"))
		{
			float addAmount = curePercent * 0.05f;
			curePercent += addAmount;
		}
	}

	/// <summary>
	/// Null for a component built with the two-argument constructor.
	/// </summary>
	public Sprite getSprite()
	{
		return image;
	}
	
}
