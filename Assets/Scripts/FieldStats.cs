/*
 * Supplies obstacle values for doors, gummies and police cars from `GameHelper.instance`. When
 * `riftLevel` is 0, each property indexes a five-step table by `currentStep`. Otherwise it returns
 * a constant or a linear formula in `riftLevel × GameHelper.riftLevelMultiplier`. Air-gummy and
 * police money are derived from ground-gummy money, so they follow its rift bands.
 * `ConfigureStats` is a separate component that only holds two values.
 */
using UnityEngine;

/// <summary>
/// Holds an int and a string as component fields, with no behaviour of its own.
/// </summary>
public class ConfigureStats : MonoBehaviour {
	public int currentChar;
	public string currentOpponent;
}
public class FieldStats {
	#region blocks
	/// <summary>
	/// Block tables are read by `currentStep` only when `riftLevel` is 0, so steps 0–4 are valid
	/// there.
	/// </summary>
	static float[] _doorStrength = new float[]{55f, 85f, 120f, 160f, 205f};
	static float[] _doorMoney = new float[]{150f, 1100f, 7000f, 39500f, 195000f};
	static float[] _speedRemovedPerBlock = new float[]{0.4f, 0.45f, 0.525f, 0.625f, 0.75f};
	public static float speedNeededToGothroughLastDoor = 150f;

	public static float doorStrength {
		get {
			// With rift levels 1–4, strength grows linearly from 205, the last table value. With
			// `riftLevel` 2 and multiplier 1, it returns 205 + 26 = 231.
			if (GameHelper.instance.riftLevel == 0)
				return _doorStrength[GameHelper.instance.currentStep];
			else if (GameHelper.instance.riftLevel <= 4) {
				Debug.Log("Rift Lvl: " + GameHelper.instance.riftLevel + " Speed Required to Break Door = " + (205+(GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier*15)));
				return 205+(GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier*13);
			}
			else {
				Debug.Log("Rift Lvl: " + GameHelper.instance.riftLevel + " Speed Required to Break Door = " + (361+(GameHelper.instance.riftLevel-4)*GameHelper.riftLevelMultiplier*5));
				return 361+((GameHelper.instance.riftLevel-4)*GameHelper.riftLevelMultiplier*4);
			}
		}
	}
	public static float doorMoney {
		get {
			// Doors pay money only outside rift levels.
			if (GameHelper.instance.riftLevel == 0)
				return _doorMoney[GameHelper.instance.currentStep];
			else
				return 0;
		}
	}
	public static float speedRemovedPerBlock {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _speedRemovedPerBlock[GameHelper.instance.currentStep];
			else if (GameHelper.instance.riftLevel <= 4) {
				// Rift level 4 with multiplier 1 gives 0.6875 + 4 × 0.0167, which is about 0.7543.
				return .6875f+GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier*(.0167f);
			}
			else {
				// Above rift level 4, the value starts from 0.8378 and adds 0.00667 per multiplied
				// level past 4.
				return .8378f+(GameHelper.instance.riftLevel-4)*GameHelper.riftLevelMultiplier*(.00667f);
			}
		}
	}
	#endregion
	#region gummies
	/// <summary>
	/// Only `_groundGummyMoney` has nine entries. Entries 0–4 serve the normal steps, and entries
	/// 5–8 serve the rift bands in `groundGummyMoney`.
	/// </summary>
	static float[] _groundGummyBoost = new float[]{-1.85f, -3.95f, -5.9f, -8.05f, -10.5f};
	static float[] _groundGummyBounce = new float[]{2f, 2f, 2f, 2f, 2f};
	static float[] _groundGummyStomp = new float[]{.100f, .095f, .09f, .085f, .08f};
	public static float[] _groundGummyMoney = new float[]{9f, 45f, 202f, 708f, 1415f, 2520f, 7182f, 20059f, 54905f};
	
	static float[] _airGummyBoost = new float[]{0, 0, 0, 0, 0};
	static float[] _airGummyBounce = new float[]{3f, 3f, 3f, 3f, 3f};
	static float[] _airGummyStomp = new float[]{.2f, .18f, .160f, .140f, .12f};

	public static float groundGummyBoost {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _groundGummyBoost[GameHelper.instance.currentStep];
			else
				return (-10.5f - GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier*0.59999996f);
		}
	}

	public static float groundGummyBounce {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _groundGummyBounce[GameHelper.instance.currentStep];
			else
				return 2f;
		}
	}

	public static float groundGummyStomp {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _groundGummyStomp[GameHelper.instance.currentStep];
			else
				return .080f;
		}
	}

	public static float groundGummyMoney {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _groundGummyMoney[GameHelper.instance.currentStep];
			else {
				// Picks a money band from rift level × multiplier: ≤3, ≤6, ≤9 and ≤12 map to
				// entries 5–8. Above 12, the value adds 250 per point, so 14 gives 54905 + 500 =
				// 55405.
				if (GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier <= 3)
					return _groundGummyMoney[5];
				else if (GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier <= 6)
					return _groundGummyMoney[6];
				else if (GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier <= 9)
					return _groundGummyMoney[7];
				else if (GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier <= 12)
					return _groundGummyMoney[8];
				else 
					return _groundGummyMoney[8] + (GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier-12)*250;
			}
		}
	}

	public static float airGummyBoost {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _airGummyBoost[GameHelper.instance.currentStep];
			else
				return 0;
		}
	}

	public static float airGummyBounce {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _airGummyBounce[GameHelper.instance.currentStep]+.25f;
			else
				return 3f;
		}
	}

	public static float airGummyStomp {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _airGummyStomp[GameHelper.instance.currentStep];
			else
				return .08f;
		}
	}

	public static float airGummyMoney {
		get {
			// Air gummies pay 1.5 times ground money. In rifts this goes through
			// `groundGummyMoney`, so it follows the same bands.
			if (GameHelper.instance.riftLevel == 0)
				return _groundGummyMoney[GameHelper.instance.currentStep]*1.5f;
			else
				return groundGummyMoney*1.5f;
		}
	}
	#endregion
	#region policecar
	/// <summary>
	/// `_groundSlowing` has a sixth entry of 0 past the five normal steps.
	/// </summary>
	static float[] _groundSlowing = new float[]{-4f, -8f, -12f, -16f, -20f, 0f};
	static float[] _policeSlowing = new float[]{-14f, -21f, -29f, -38f, -48f};
	static float[] _policeBounce = new float[]{1f, 1f, 1f, 1f, 1f};
	static float[] _policeStomp = new float[]{.05f, .045f, .040f, .035f, .03f};
	
	public static float groundSlowing {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _groundSlowing[GameHelper.instance.currentStep];
			else
				return (-21f - GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier*1.3300f);
		}
	}

	public static float policeSlowing {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _policeSlowing[GameHelper.instance.currentStep];
			else
				return (-48 - GameHelper.instance.riftLevel*GameHelper.riftLevelMultiplier*2);
		}
	}

	public static float policeBounceBoost {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _policeBounce[GameHelper.instance.currentStep];
			else
				return 1f;
		}
	}

	public static float policeStomp {
		get {
			if (GameHelper.instance.riftLevel == 0)
				return _policeStomp[GameHelper.instance.currentStep];
			else
				return 0f;
		}
	}

	public static float policeMoney {
		get {
			// A police car pays one fifth of ground-gummy money for the same step or rift band.
			if (GameHelper.instance.riftLevel == 0)
				return _groundGummyMoney[GameHelper.instance.currentStep]*.2f;
			else
				return groundGummyMoney*.2f;
		}
	}
	#endregion
}
