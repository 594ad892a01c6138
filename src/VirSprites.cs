/*
 * Turns a virus strength type and level, plus a symptom type and level for symptom art, into a
 * path under a Resources folder and loads the Sprite stored there. Each of the two static methods
 * walks nested switches to choose one short code, appends it to its folder prefix and passes the
 * finished string to Resources.Load<Sprite>. Nothing is stored between calls, so the methods can
 * be called in any order. A code is a type letter followed by its level, and antibiotics use the
 * two letters "an".
 */
using UnityEngine;

/// <summary>
/// Keeps no fields or cache. Every call builds its path string from scratch and asks Resources for
/// the asset, so the returned Sprite depends only on the arguments and on which assets exist in the
/// project.
/// </summary>
public static class VirSprites {
	/// <summary>
	/// Maps a strength type and a level from 1 to 4 to a sprite; for example, Water with level 2
	/// gives the path "Viruses/w2". A level outside 1 to 4, or a type with no case here, appends
	/// nothing, so the load is asked for the bare prefix "Viruses/" instead of a named asset.
	/// </summary>
	public static Sprite getSprite(Virus.StrengthType type, int strlvl) {
		// Paths given to Resources.Load are relative to a Resources folder and carry no file
		// extension, so the prefix names a subfolder and the codes added below name the image
		// files inside it.
		string s = "Viruses/";
		// The outer switch picks the type letter and each inner switch adds the level digit.
		// Exactly one append happens on a full match, so the path never ends up with two codes
		// joined together.
		switch(type){
		// Air codes run from a1 to a4. A strength level of 0 or 5 falls through the inner switch,
		// which has no default, and leaves the path as the prefix alone.
		case Virus.StrengthType.Air:
			// No default case is needed because the path simply keeps its prefix. Adding a fifth
			// level means one more case in each of the five inner switches of this method.
			switch(strlvl){
			case 1: s += "a1";
				break;
			case 2: s += "a2";
				break;
			case 3: s += "a3";
				break;
			case 4: s += "a4";
				break;
			}
			break;
		// Water uses w, so level 3 yields "Viruses/w3". These strings must match the sprite file
		// names as written, since Resources.Load looks the name up exactly as given.
		case Virus.StrengthType.Water:
			switch(strlvl){
			case 1: s += "w1";
				break;
			case 2: s += "w2";
				break;
			case 3: s += "w3";
				break;
			case 4: s += "w4";
				break;
			}
			break;
		// Heat uses h, so Heat at level 4 loads "Viruses/h4". Renaming a sprite file means
		// changing the matching string here and in getSympSprite, which uses the same strength
		// codes.
		case Virus.StrengthType.Heat:
			switch(strlvl){
			case 1: s += "h1";
				break;
			case 2: s += "h2";
				break;
			case 3: s += "h3";
				break;
			case 4: s += "h4";
				break;
			}
			break;
		// Cold uses c. The same letter also marks the Circulatory symptom in getSympSprite, but
		// there it comes after the strength digit, so the two never collide.
		case Virus.StrengthType.Cold:
			switch(strlvl){
			case 1: s += "c1";
				break;
			case 2: s += "c2";
				break;
			case 3: s += "c3";
				break;
			case 4: s += "c4";
				break;
			}
			break;
		// Antibiotics takes the two-letter code "an" so that its files, such as an1, stay distinct
		// from the Air files a1 to a4.
		case Virus.StrengthType.Antibiotics:
			switch(strlvl){
			case 1: s += "an1";
				break;
			case 2: s += "an2";
				break;
			case 3: s += "an3";
				break;
			case 4: s += "an4";
				break;
			}
			break;
		}
		// Resources.Load<Sprite> returns null when no Sprite asset exists at the path, so callers
		// must allow for a null result before using it.
		Sprite sp = Resources.Load<Sprite>(s);
		// The result is returned without caching, so each call does a fresh Resources lookup.
		return sp;
	}

	/// <summary>
	/// Chooses a symptom sprite from four keys: strength type, strength level 1 to 4, symptom type,
	/// and symptom level 1 to 3. That gives 5 times 4 times 5 times 3, or 300, distinct codes. For
	/// example, Heat at level 3 with Nervous at level 2 becomes "Virus Symptoms/h3n2".
	/// </summary>
	public static Sprite getSympSprite(Virus.StrengthType strtype, int strlvl, Virus.SymptomType symptype, int symplvl){
		// Symptom art sits in its own folder, separate from the plain strength sprites under
		// "Viruses/", so the two sets of codes can share leading letters without clashing.
		string s = "Virus Symptoms/";
		// Each code joins the strength code used by getSprite with a symptom letter and level. A
		// mismatch at any of the four switch levels appends nothing, and the path stays as the
		// folder prefix alone.
		switch(strtype){
		case Virus.StrengthType.Air:
			switch(strlvl){
			// Strength level 1. The symptom letters c, d, m, n and r stand for Circulatory,
			// Digestive, Musculatory, Nervous and Respiratory, and they are reused unchanged under
			// every strength type and level.
			case 1:
				switch(symptype){
				// Circulatory uses c, which also begins every Cold code. So "c1c1" is Cold level 1
				// with Circulatory level 1, read by position rather than by letter.
				case Virus.SymptomType.Circulatory:
					// Symptom levels run only to 3, while strength levels reach 4. A symptom level
					// of 4 matches no case here and leaves the path without a code.
					switch(symplvl){
					case 1: s += "a1c1";
						break;
					case 2: s += "a1c2";
						break;
					case 3: s += "a1c3";
						break;
					}
						break;
				// Digestive adds d, so Air level 1 with Digestive level 2 gives "a1d2".
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "a1d1";
						break;
					case 2: s += "a1d2";
						break;
					case 3: s += "a1d3";
						break;
					}
						break;
				// Musculatory uses m; for instance, "a1m3" is its highest symptom level under Air
				// level 1.
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "a1m1";
						break;
					case 2: s += "a1m2";
						break;
					case 3: s += "a1m3";
						break;
					}
						break;
				// Nervous uses n, so Air level 1 with Nervous level 3 gives "a1n3".
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "a1n1";
						break;
					case 2: s += "a1n2";
						break;
					case 3: s += "a1n3";
						break;
					}
						break;
				// Respiratory uses r. It is the last symptom type handled, and a symptom type
				// value outside these five appends nothing.
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "a1r1";
						break;
					case 2: s += "a1r2";
						break;
					case 3: s += "a1r3";
						break;
					}
						break;
				}
				break;
			// Air level 2 repeats the same five symptom blocks with the strength digit raised to
			// 2; for example, Nervous level 1 gives "a2n1".
			case 2:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "a2c1";
						break;
					case 2: s += "a2c2";
						break;
					case 3: s += "a2c3";
						break;
					}
						break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "a2d1";
						break;
					case 2: s += "a2d2";
						break;
					case 3: s += "a2d3";
						break;
					}
						break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "a2m1";
						break;
					case 2: s += "a2m2";
						break;
					case 3: s += "a2m3";
						break;
					}
						break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "a2n1";
						break;
					case 2: s += "a2n2";
						break;
					case 3: s += "a2n3";
						break;
					}
						break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "a2r1";
						break;
					case 2: s += "a2r2";
						break;
					case 3: s += "a2r3";
						break;
					}
						break;
				}
				break;
			// At Air level 3, Respiratory level 2 becomes "a3r2".
			case 3:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "a3c1";
							break;
						case 2: s += "a3c2";
							break;
						case 3: s += "a3c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "a3d1";
							break;
						case 2: s += "a3d2";
							break;
						case 3: s += "a3d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "a3m1";
							break;
						case 2: s += "a3m2";
							break;
						case 3: s += "a3m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "a3n1";
							break;
						case 2: s += "a3n2";
							break;
						case 3: s += "a3n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "a3r1";
							break;
						case 2: s += "a3r2";
							break;
						case 3: s += "a3r3";
							break;
						}
						break;
					}
				break;
			// Air level 4 is the top strength level. Circulatory level 3 here yields "a4c3", the
			// last Circulatory code for Air.
			case 4:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "a4c1";
							break;
						case 2: s += "a4c2";
							break;
						case 3: s += "a4c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "a4d1";
							break;
						case 2: s += "a4d2";
							break;
						case 3: s += "a4d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "a4m1";
							break;
						case 2: s += "a4m2";
							break;
						case 3: s += "a4m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "a4n1";
							break;
						case 2: s += "a4n2";
							break;
						case 3: s += "a4n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "a4r1";
							break;
						case 2: s += "a4r2";
							break;
						case 3: s += "a4r3";
							break;
						}
						break;
					}
				break;
			}
		break;
		// The Water branch has the same layout as Air with w as the strength letter, so Water
		// level 1 with Musculatory level 1 gives "Virus Symptoms/w1m1".
		case Virus.StrengthType.Water:
			switch(strlvl){
			case 1:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "w1c1";
						break;
					case 2: s += "w1c2";
						break;
					case 3: s += "w1c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "w1d1";
						break;
					case 2: s += "w1d2";
						break;
					case 3: s += "w1d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "w1m1";
						break;
					case 2: s += "w1m2";
						break;
					case 3: s += "w1m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "w1n1";
						break;
					case 2: s += "w1n2";
						break;
					case 3: s += "w1n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "w1r1";
						break;
					case 2: s += "w1r2";
						break;
					case 3: s += "w1r3";
						break;
					}
					break;
				}
				break;
			// At Water level 2, Respiratory level 1 gives "w2r1".
			case 2:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "w2c1";
						break;
					case 2: s += "w2c2";
						break;
					case 3: s += "w2c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "w2d1";
						break;
					case 2: s += "w2d2";
						break;
					case 3: s += "w2d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "w2m1";
						break;
					case 2: s += "w2m2";
						break;
					case 3: s += "w2m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "w2n1";
						break;
					case 2: s += "w2n2";
						break;
					case 3: s += "w2n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "w2r1";
						break;
					case 2: s += "w2r2";
						break;
					case 3: s += "w2r3";
						break;
					}
					break;
				}
				break;
			// Water level 3 follows the same pattern; Digestive level 3 here produces "w3d3".
			case 3:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "w3c1";
							break;
						case 2: s += "w3c2";
							break;
						case 3: s += "w3c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "w3d1";
							break;
						case 2: s += "w3d2";
							break;
						case 3: s += "w3d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "w3m1";
							break;
						case 2: s += "w3m2";
							break;
						case 3: s += "w3m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "w3n1";
							break;
						case 2: s += "w3n2";
							break;
						case 3: s += "w3n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "w3r1";
							break;
						case 2: s += "w3r2";
							break;
						case 3: s += "w3r3";
							break;
						}
						break;
					}
				break;
			// At Water level 4, the highest, Nervous level 2 becomes "w4n2".
			case 4:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "w4c1";
							break;
						case 2: s += "w4c2";
							break;
						case 3: s += "w4c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "w4d1";
							break;
						case 2: s += "w4d2";
							break;
						case 3: s += "w4d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "w4m1";
							break;
						case 2: s += "w4m2";
							break;
						case 3: s += "w4m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "w4n1";
							break;
						case 2: s += "w4n2";
							break;
						case 3: s += "w4n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "w4r1";
							break;
						case 2: s += "w4r2";
							break;
						case 3: s += "w4r3";
							break;
						}
						break;
					}
				break;
			}
			break;
		// The Heat branch uses h, so Heat level 2 with Respiratory level 3 becomes "h2r3". A new
		// symptom type would need a block added under each of the twenty strength type and level
		// pairs.
		case Virus.StrengthType.Heat:
			switch(strlvl){
			case 1:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "h1c1";
						break;
					case 2: s += "h1c2";
						break;
					case 3: s += "h1c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "h1d1";
						break;
					case 2: s += "h1d2";
						break;
					case 3: s += "h1d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "h1m1";
						break;
					case 2: s += "h1m2";
						break;
					case 3: s += "h1m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "h1n1";
						break;
					case 2: s += "h1n2";
						break;
					case 3: s += "h1n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "h1r1";
						break;
					case 2: s += "h1r2";
						break;
					case 3: s += "h1r3";
						break;
					}
					break;
				}
				break;
			// Heat level 2 has the same five blocks; Digestive level 1 produces "h2d1".
			case 2:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "h2c1";
						break;
					case 2: s += "h2c2";
						break;
					case 3: s += "h2c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "h2d1";
						break;
					case 2: s += "h2d2";
						break;
					case 3: s += "h2d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "h2m1";
						break;
					case 2: s += "h2m2";
						break;
					case 3: s += "h2m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "h2n1";
						break;
					case 2: s += "h2n2";
						break;
					case 3: s += "h2n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "h2r1";
						break;
					case 2: s += "h2r2";
						break;
					case 3: s += "h2r3";
						break;
					}
					break;
				}
				break;
			case 3:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "h3c1";
							break;
						case 2: s += "h3c2";
							break;
						case 3: s += "h3c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "h3d1";
							break;
						case 2: s += "h3d2";
							break;
						case 3: s += "h3d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "h3m1";
							break;
						case 2: s += "h3m2";
							break;
						case 3: s += "h3m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "h3n1";
							break;
						case 2: s += "h3n2";
							break;
						case 3: s += "h3n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "h3r1";
							break;
						case 2: s += "h3r2";
							break;
						case 3: s += "h3r3";
							break;
						}
						break;
					}
				break;
			// At Heat level 4, Musculatory level 3 gives "h4m3".
			case 4:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "h4c1";
							break;
						case 2: s += "h4c2";
							break;
						case 3: s += "h4c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "h4d1";
							break;
						case 2: s += "h4d2";
							break;
						case 3: s += "h4d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "h4m1";
							break;
						case 2: s += "h4m2";
							break;
						case 3: s += "h4m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "h4n1";
							break;
						case 2: s += "h4n2";
							break;
						case 3: s += "h4n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "h4r1";
							break;
						case 2: s += "h4r2";
							break;
						case 3: s += "h4r3";
							break;
						}
						break;
					}
				break;
			}
			break;
		// The Cold branch uses c for the strength. Because Circulatory is also c, Cold level 4
		// with Circulatory level 2 reads "c4c2".
		case Virus.StrengthType.Cold:
			switch(strlvl){
			case 1:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "c1c1";
						break;
					case 2: s += "c1c2";
						break;
					case 3: s += "c1c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "c1d1";
						break;
					case 2: s += "c1d2";
						break;
					case 3: s += "c1d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "c1m1";
						break;
					case 2: s += "c1m2";
						break;
					case 3: s += "c1m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "c1n1";
						break;
					case 2: s += "c1n2";
						break;
					case 3: s += "c1n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "c1r1";
						break;
					case 2: s += "c1r2";
						break;
					case 3: s += "c1r3";
						break;
					}
					break;
				}
				break;
			// At Cold level 2, Nervous level 3 yields "c2n3".
			case 2:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "c2c1";
						break;
					case 2: s += "c2c2";
						break;
					case 3: s += "c2c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "c2d1";
						break;
					case 2: s += "c2d2";
						break;
					case 3: s += "c2d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "c2m1";
						break;
					case 2: s += "c2m2";
						break;
					case 3: s += "c2m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "c2n1";
						break;
					case 2: s += "c2n2";
						break;
					case 3: s += "c2n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "c2r1";
						break;
					case 2: s += "c2r2";
						break;
					case 3: s += "c2r3";
						break;
					}
					break;
				}
				break;
			case 3:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "c3c1";
							break;
						case 2: s += "c3c2";
							break;
						case 3: s += "c3c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "c3d1";
							break;
						case 2: s += "c3d2";
							break;
						case 3: s += "c3d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "c3m1";
							break;
						case 2: s += "c3m2";
							break;
						case 3: s += "c3m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "c3n1";
							break;
						case 2: s += "c3n2";
							break;
						case 3: s += "c3n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "c3r1";
							break;
						case 2: s += "c3r2";
							break;
						case 3: s += "c3r3";
							break;
						}
						break;
					}
				break;
			// At Cold level 4, Respiratory level 1 becomes "c4r1".
			case 4:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "c4c1";
							break;
						case 2: s += "c4c2";
							break;
						case 3: s += "c4c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "c4d1";
							break;
						case 2: s += "c4d2";
							break;
						case 3: s += "c4d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "c4m1";
							break;
						case 2: s += "c4m2";
							break;
						case 3: s += "c4m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "c4n1";
							break;
						case 2: s += "c4n2";
							break;
						case 3: s += "c4n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "c4r1";
							break;
						case 2: s += "c4r2";
							break;
						case 3: s += "c4r3";
							break;
						}
						break;
					}
				break;
			}
			break;
		// The Antibiotics branch prefixes "an", making its codes one character longer, such as
		// "an1c1" against Air's "a1c1". The symptom part is still the last two characters.
		case Virus.StrengthType.Antibiotics:
			switch(strlvl){
			case 1:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "an1c1";
						break;
					case 2: s += "an1c2";
						break;
					case 3: s += "an1c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "an1d1";
						break;
					case 2: s += "an1d2";
						break;
					case 3: s += "an1d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "an1m1";
						break;
					case 2: s += "an1m2";
						break;
					case 3: s += "an1m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "an1n1";
						break;
					case 2: s += "an1n2";
						break;
					case 3: s += "an1n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "an1r1";
						break;
					case 2: s += "an1r2";
						break;
					case 3: s += "an1r3";
						break;
					}
					break;
				}
				break;
			// At Antibiotics level 2, Digestive level 2 gives "an2d2".
			case 2:
				switch(symptype){
				case Virus.SymptomType.Circulatory:
					switch(symplvl){
					case 1: s += "an2c1";
						break;
					case 2: s += "an2c2";
						break;
					case 3: s += "an2c3";
						break;
					}
					break;
				case Virus.SymptomType.Digestive:
					switch(symplvl){
					case 1: s += "an2d1";
						break;
					case 2: s += "an2d2";
						break;
					case 3: s += "an2d3";
						break;
					}
					break;
				case Virus.SymptomType.Musculatory:
					switch(symplvl){
					case 1: s += "an2m1";
						break;
					case 2: s += "an2m2";
						break;
					case 3: s += "an2m3";
						break;
					}
					break;
				case Virus.SymptomType.Nervous:
					switch(symplvl){
					case 1: s += "an2n1";
						break;
					case 2: s += "an2n2";
						break;
					case 3: s += "an2n3";
						break;
					}
					break;
				case Virus.SymptomType.Respiratory:
					switch(symplvl){
					case 1: s += "an2r1";
						break;
					case 2: s += "an2r2";
						break;
					case 3: s += "an2r3";
						break;
					}
					break;
				}
				break;
			// At Antibiotics level 3, Musculatory level 1 gives "an3m1".
			case 3:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "an3c1";
							break;
						case 2: s += "an3c2";
							break;
						case 3: s += "an3c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "an3d1";
							break;
						case 2: s += "an3d2";
							break;
						case 3: s += "an3d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "an3m1";
							break;
						case 2: s += "an3m2";
							break;
						case 3: s += "an3m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "an3n1";
							break;
						case 2: s += "an3n2";
							break;
						case 3: s += "an3n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "an3r1";
							break;
						case 2: s += "an3r2";
							break;
						case 3: s += "an3r3";
							break;
						}
						break;
					}
				break;
			// Antibiotics level 4 is the final block. Its Respiratory level 3 entry, "an4r3", is
			// the last of the 300 codes.
			case 4:
				switch(symptype){
					case Virus.SymptomType.Circulatory:
						switch(symplvl){
						case 1: s += "an4c1";
							break;
						case 2: s += "an4c2";
							break;
						case 3: s += "an4c3";
							break;
						}
						break;
					case Virus.SymptomType.Digestive:
						switch(symplvl){
						case 1: s += "an4d1";
							break;
						case 2: s += "an4d2";
							break;
						case 3: s += "an4d3";
							break;
						}
						break;
					case Virus.SymptomType.Musculatory:
						switch(symplvl){
						case 1: s += "an4m1";
							break;
						case 2: s += "an4m2";
							break;
						case 3: s += "an4m3";
							break;
						}
						break;
					case Virus.SymptomType.Nervous:
						switch(symplvl){
						case 1: s += "an4n1";
							break;
						case 2: s += "an4n2";
							break;
						case 3: s += "an4n3";
							break;
						}
						break;
					case Virus.SymptomType.Respiratory:
						switch(symplvl){
						case 1: s += "an4r1";
							break;
						case 2: s += "an4r2";
							break;
						case 3: s += "an4r3";
							break;
						}
						break;
					}
				break;
			}
			break;
		}
		// Loads whatever path was built. The result is null when no Sprite exists there, which
		// callers should check before use.
		Sprite sp = Resources.Load<Sprite>(s);
		return sp;
	}


}
