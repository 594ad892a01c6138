/*
 * Loads the sprite for one body part of a vaccine component and pairs it with a per-part scaling
 * value. getImage picks a file name from the category, level and position, prefixes it with the
 * "Vaccines/" resource folder, and loads it through Unity's Resources system. It returns the
 * sprite and its factor together as a VacComponent.CompSprite. The method keeps no state, so the
 * same inputs always give the same path and factor.
 */
using UnityEngine;

/// <summary>
/// Static lookup table; nothing needs to be created or initialised before getImage is called.
/// </summary>
public static class VacSprites {
	/// <summary>
	/// pos picks the body part (1 hands, 2 head, 3 feet) and lvl runs 1 to 4; each of the five
	/// non-None categories has all twelve combinations listed below.
	/// </summary>
	public static VacComponent.CompSprite getImage(Vaccine.Category type, int pos, int lvl){
		// Every matched case appends a file name to this folder prefix. If the category is None,
		// or lvl or pos falls outside 1 to 4 or 1 to 3, the path stays at just the prefix.
		string path = "Vaccines/";
		// Default factor for unmatched combinations; each matched case overwrites it with its own
		// value.
		float mod = 1f;
		// Nested switches run category, then level, then position. For example, Tornado with lvl 2
		// and pos 3 gives "Vaccines/Tornado Level 2_feet" with factor 0.73.
		switch (type) {
		case Vaccine.Category.Tornado:
			switch (lvl) {
			case 1:
				// The position numbering is the same in every level block: 1 is hands, 2 is head,
				// 3 is feet.
				switch (pos) {
				case 1:
					path += "Tornado Level 1_hands"; 
					mod = 0.7f;
					break;
				case 2:
					path += "Tornado Level 1_head";
					mod = 0.7f;
					break;
				case 3:
					path += "Tornado Level 1_feet";
					mod = 0.8f;
					break;
				}
				break;
			case 2:
				switch (pos) {
				case 1:
					path += "Tornado Level 2_hands";
					mod = 0.7f;
					break;
				case 2:
					path += "Tornado Level 2_head";
					mod = 0.8f;
					break;
				case 3:
					path += "Tornado Level 2_feet";
					mod = 0.73f;
					break;
				}
				break;
			case 3:
				switch (pos) {
				case 1:
					path += "Tornado Level 3_hands";
					mod = 0.75f;
					break;
				case 2:
					path += "Tornado Level 3_head";
					mod = 0.82f;
					break;
				case 3:
					path += "Tornado Level 3_feet";
					mod = 0.75f;
					break;
				}
				break;
			case 4:
				switch (pos) {
				case 1:
					path += "Tornado Level 4_hands";
					mod = 0.7f;
					break;
				case 2:
					path += "Tornado Level 4_head";
					mod = 0.8f;
					break;
				case 3:
					path += "Tornado Level 4_feet";
					mod = 0.77f;
					break;
				}
				break;
			}
			break;
		// Cascade is the only category with factors above 1 here, for level 2 and 3 hands and
		// level 3 feet.
		case Vaccine.Category.Cascade:
			switch (lvl) {
			case 1:
				switch (pos) {
				case 1:
					path += "Cascade Level 1_hands";
					mod = 1f;
					break;
				case 2:
					path += "Cascade Level 1_head";
					mod = 0.8323f;
					break;
				case 3:
					path += "Cascade Level 1_feet";
					mod = 0.8333f;
					break;
				}
				break;
			case 2:
				switch (pos) {
				case 1:
					path += "Cascade Level 2_hands";
					mod = 1.143f;
					break;
				case 2:
					path += "Cascade Level 2_head";
					mod = 0.8f;
					break;
				case 3:
					path += "Cascade Level 2_feet";
					mod = 0.751f;
					break;
				}
				break;
			case 3:
				switch (pos) {
				case 1:
					path += "Cascade Level 3_hands";
					mod = 1.38f;
					break;
				case 2:
					path += "Cascade Level 3_head";
					mod = 1f;
					break;
				case 3:
					path += "Cascade Level 3_feet";
					mod = 1.037f;
					break;
				}
				break;
			case 4:
				switch (pos) {
				case 1:
					path += "Cascade Level 4_hands";
					mod = 0.923f;
					break;
				case 2:
					path += "Cascade Level 4_head";
					mod = 1f;
					break;
				case 3:
					path += "Cascade Level 4_feet";
					mod = 1f;
					break;
				}
				break;
			}
			break;
		// Spark follows the same file naming pattern; only the category word and the factors
		// change.
		case Vaccine.Category.Spark:
			switch (lvl) {
			case 1:
				switch (pos) {
				case 1:
					path += "Spark Level 1_hands";
					mod = 0.8f;
					break;
				case 2:
					path += "Spark Level 1_head";
					mod = 1f;
					break;
				case 3:
					path += "Spark Level 1_feet";
					mod = 1f;
					break;
				}
				break;
			case 2:
				switch (pos) {
				case 1:
					path += "Spark Level 2_hands";
					mod = 0.8f;
					break;
				case 2:
					path += "Spark Level 2_head";
					mod = 1f;
					break;
				case 3:
					path += "Spark Level 2_feet";
					mod = 0.8f;
					break;
				}
				break;
			case 3:
				switch (pos) {
				case 1:
					path += "Spark Level 3_hands";
					mod = 0.68f;
					break;
				case 2:
					path += "Spark Level 3_head";
					mod = 1f;
					break;
				case 3:
					path += "Spark Level 3_feet";
					mod = 1.25f;
					break;
				}
				break;
			case 4:
				switch (pos) {
				case 1:
					path += "Spark Level 4_hands";
					mod = 1f;
					break;
				case 2:
					path += "Spark Level 4_head";
					mod = 0.9f;
					break;
				case 3:
					path += "Spark Level 4_feet";
					mod = 1f;
					break;
				}
				break;
			}
			break;
		// Polar entries use three-decimal factors, and the same value can appear for different
		// parts, such as 0.784 for level 2 hands and feet.
		case Vaccine.Category.Polar:
			switch (lvl) {
			case 1:
				switch (pos) {
				case 1:
					path += "Polar Level 1_hands";
					mod = 0.653f;
					break;
				case 2:
					path += "Polar Level 1_head";
					mod = 0.8251f;
					break;
				case 3:
					path += "Polar Level 1_feet";
					mod = 0.678f;
					break;
				}
				break;
			case 2:
				switch (pos) {
				case 1:
					path += "Polar Level 2_hands";
					mod = 0.784f;
					break;
				case 2:
					path += "Polar Level 2_head";
					mod = 1f;
					break;
				case 3:
					path += "Polar Level 2_feet";
					mod = 0.784f;
					break;
				}
				break;
			case 3:
				switch (pos) {
				case 1:
					path += "Polar Level 3_hands";
					mod = 0.89f;
					break;
				case 2:
					path += "Polar Level 3_head";
					mod = 0.874f;
					break;
				case 3:
					path += "Polar Level 3_feet";
					mod = 0.678f;
					break;
				}
				break;
			case 4:
				switch (pos) {
				case 1:
					path += "Polar Level 4_hands";
					mod = 0.645f;
					break;
				case 2:
					path += "Polar Level 4_head";
					mod = 0.825f;
					break;
				case 3:
					path += "Polar Level 4_feet";
					mod = 0.653f;
					break;
				}
				break;
			}
			break;
		// Influx is the last category handled; any later enum value would fall through with the
		// bare prefix path.
		case Vaccine.Category.Influx:
			switch (lvl) {
			case 1:
				switch (pos) {
				case 1:
					path += "Influx Level 1_hands";
					mod = 0.637f;
					break;
				case 2:
					path += "Influx Level 1_head";
					mod = 0.94f;
					break;
				case 3:
					path += "Influx Level 1_feet";
					mod = 0.629f;
					break;
				}
				break;
			case 2:
				switch (pos) {
				case 1:
					path += "Influx Level 2_hands";
					mod = 0.849f;
					break;
				case 2:
					path += "Influx Level 2_head";
					mod = 0.866f;
					break;
				case 3:
					path += "Influx Level 2_feet";
					mod = 0.759f;
					break;
				}
				break;
			case 3:
				switch (pos) {
				case 1:
					path += "Influx Level 3_hands";
					mod = 0.6699f;
					break;
				case 2:
					path += "Influx Level 3_head";
					mod = 0.8496f;
					break;
				case 3:
					path += "Influx Level 3_feet";
					mod = 0.6617f;
					break;
				}
				break;
			case 4:
				switch (pos) {
				case 1:
					path += "Influx Level 4_hands";
					mod = 0.7843f;
					break;
				case 2:
					path += "Influx Level 4_head";
					mod = 0.8496f;
					break;
				case 3:
					path += "Influx Level 4_feet";
					mod = 0.645f;
					break;
				}
				break;
			}
			break;
		}
		// Resources.Load looks the path up under a Resources folder without a file extension and
		// returns null if no Sprite is there, so a bad combination yields a null sprite rather
		// than an exception.
		Sprite part = Resources.Load<Sprite> (path);
		// The factor travels with the sprite in one object, so callers never look it up
		// separately.
		VacComponent.CompSprite image = new VacComponent.CompSprite (part, mod);
		return image;
	}
}
