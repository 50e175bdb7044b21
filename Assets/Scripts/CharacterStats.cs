/*
 * Maps the player's saved upgrade levels to gameplay numbers through fixed lookup tables. Each
 * property reads the current `Progress` from `SaveObject.Get<Progress>()` on every access, so
 * results follow the save without any caching. Most properties index one table by one saved level.
 * The three speed bonuses instead blend seven upgrade levels with weights scaled by the tweener
 * lengths. Opponent values are picked by `curOpponent` and that opponent's own level, and the
 * Levels region maps item upgrade levels.
 */
using UnityEngine;

public class CharacterStats {
	#region Tweener Lengths
	/// <summary>
	/// Each length is a divisor in the `9f/xLength` factor of the speed blends below. A length of 9
	/// leaves its term unchanged, and a smaller length raises it. For example, `copControlLength` 8
	/// makes the cop-control term 9/8 of its plain weighted value.
	/// </summary>
	public static float bouncinessLength = 9f;
	public static float maxStompLength = 9f;
	public static float oilLength = 9f;
	public static float extractorLength = 9f;
	public static float pickpocketLength = 9f;
	public static float speedometerLength = 9f;
	public static float launchPowerLength = 9f;
	public static float bodybuildingLength = 9f;
	public static float cakecarverLength = 9f;
	public static float luckLength = 8f;
	public static float strengthLength = 8f;
	public static float copControlLength = 8f;
	public static float pantsonfireLength = 3f;
	#endregion

	#region CharacterStats
	/// <summary>
	/// Tables are indexed directly by the saved level with no bounds check. A ten-entry table
	/// accepts levels 0–9, and any other level throws `IndexOutOfRangeException`.
	/// </summary>
	static int[] _maxStomp = new int[]{1,2,3,4,5,6,7,8,9,10};
	static float[] _bounciness = new float[]{ 0f, 0.0111f, 0.0222f, 0.0333f, 0.0444f, 0.0555f, 0.0666f, 0.0777f, 0.0888f, 0.0999f};
	static float[] _speedAddGround = new float[]{0f, 3f, 6f, 9f, 12f, 15f, 18f, 21f, 24f, 27f};
	static float[] _speedAdd = new float[]{0f, 1.75f, 3.5f, 5.25f, 7f, 8.75f, 10.5f, 12.25f, 14f, 15.75f};
	static float[] _speedAddCop = new float[]{0f, 5f, 10f, 15f, 20f, 25f, 30f, 35f, 40f, 45f};
	static float[] _launchPower = new float[]{30f, 40f, 50f, 60f, 70f, 80f, 90f, 100f, 110f, 120f};
	static float[] _speedometer = new float[]{65f, 100f, 135f, 170f, 205f, 240f, 275f, 310f, 345f, 380f};
	static float[] _pickpocket = new float[]{1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f, 1.7f, 1.8f, 2f};
	/// <summary>
	/// `_strength` and `_luck` have only nine entries, so their saved levels must stay within 0–8.
	/// </summary>
	static float[] _strength = new float[]{0f, 15f, 35f, 55f, 75f, 95f, 115f, 135f, 155f};
	static float[] _bodybuilding = new float[]{1f, 2f, 3.5f, 5.5f, 8f, 11f, 14.5f, 18.2f, 23f, 28f};
	static float[] _cakecarver = new float[]{1f, 0.75f, 0.5f, 0.25f, 0f, -0.25f, -0.5f, -0.75f, -1f, -1.25f};
	static int[] _luck = new int[]{0,1,2,3,4,5,6,7,8};
	public static string[] opponents = new string[]{"AnnouncerGummy", "Bernerds", "ChocolateBunny", "IceCreamWizard", "MechaAnnouncerGummy"};


	/// <summary>
	/// Reads the same table with the same saved level as `maxStomp`, so the two properties always
	/// return equal values.
	/// </summary>
	public static int helpBoostSpd {
		get {
			return _maxStomp[SaveObject.Get<Progress>().maxStomp];
		}
	}
	public static int maxStomp {
		get {
			return _maxStomp[SaveObject.Get<Progress>().maxStomp];
		}
	}
	public static float bounciness {
		get {
			return _bounciness[SaveObject.Get<Progress>().bounciness];
		}
	}
	public static float speedAddGround {
		get {
			// Blends seven upgrade levels with weights that sum to 1.0. With only oil at level 3
			// and the rest at 0, the result is table[3]=9, times 9/9, times 0.3, which gives 2.7.
			// With every level at L, the result is table[L], except that the cop-control term is
			// raised by 9/8.
			return _speedAddGround[SaveObject.Get<Progress>().oil]*9f/oilLength*0.3f+
			_speedAddGround[SaveObject.Get<Progress>().bounciness]*9f/bouncinessLength*0.2f+
			_speedAddGround[SaveObject.Get<Progress>().extractor]*9f/extractorLength*0.2f+
			_speedAddGround[SaveObject.Get<Progress>().bodybuilding]*9f/bodybuildingLength*0.1f+
			_speedAddGround[SaveObject.Get<Progress>().copControl]*9f/copControlLength*0.05f+
			_speedAddGround[SaveObject.Get<Progress>().launchPower]*9f/launchPowerLength*0.05f+
			_speedAddGround[SaveObject.Get<Progress>().maxStomp]*9f/maxStompLength*0.1f;
		}
	}
	public static float speedAdd {
		get {
			// The weights again sum to 1.0, but extractor dominates with 0.44. With only extractor
			// at level 4, the result is 7 × 0.44 = 3.08.
			return _speedAdd[SaveObject.Get<Progress>().oil]*9f/oilLength*0.13f+
			_speedAdd[SaveObject.Get<Progress>().bounciness]*9f/bouncinessLength*0.13f+
			_speedAdd[SaveObject.Get<Progress>().extractor]*9f/extractorLength*0.44f+
			_speedAdd[SaveObject.Get<Progress>().bodybuilding]*9f/bodybuildingLength*0.1f+
			_speedAdd[SaveObject.Get<Progress>().copControl]*9f/copControlLength*0.05f+
			_speedAdd[SaveObject.Get<Progress>().launchPower]*9f/launchPowerLength*0.05f+
			_speedAdd[SaveObject.Get<Progress>().maxStomp]*9f/maxStompLength*0.1f;
		}
	}
	public static float speedAddCop {
		get {
			// The weights sum to 1.0, and cop control dominates with 0.45. With only copControl at
			// level 2, the result is 10 × 9/8 × 0.45 = 5.0625.
			return _speedAddCop[SaveObject.Get<Progress>().oil]*9f/oilLength*0.08f+
			_speedAddCop[SaveObject.Get<Progress>().bounciness]*9f/bouncinessLength*0.08f+
			_speedAddCop[SaveObject.Get<Progress>().extractor]*9f/extractorLength*0.08f+
			_speedAddCop[SaveObject.Get<Progress>().bodybuilding]*9f/bodybuildingLength*0.16f+
			_speedAddCop[SaveObject.Get<Progress>().copControl]*9f/copControlLength*0.45f+
			_speedAddCop[SaveObject.Get<Progress>().launchPower]*9f/launchPowerLength*0.05f+
			_speedAddCop[SaveObject.Get<Progress>().maxStomp]*9f/maxStompLength*0.1f;
		}
	}
	public static float launchPower {
		get {
			return _launchPower[SaveObject.Get<Progress>().launchPower];
		}
	}
	public static float speedometer {
		get {
			return _speedometer[SaveObject.Get<Progress>().speedometer];
		}
	}
	/// <summary>
	/// Takes the level as an argument instead of reading the save, so any level 0–9 can be looked
	/// up. An argument outside that range throws.
	/// </summary>
	public static float speedometerForShake(int level) {
		return _speedometer[level];
	}
	public static float pickpocket {
		get {
			return _pickpocket[SaveObject.Get<Progress>().pickpocket];
		}
	}
	public static float strength {
		get {
			return _strength[SaveObject.Get<Progress>().strength];
		}
	}
	public static float bodybuilding {
		get {
			return _bodybuilding[SaveObject.Get<Progress>().bodybuilding];
		}
	}
	/// <summary>
	/// Falls by 0.25 per level and becomes negative from level 5 onward, reaching -1.25 at level 9.
	/// </summary>
	public static float cakecarver {
		get {
			return _cakecarver[SaveObject.Get<Progress>().cakecarver];
		}
	}
	/// <summary>
	/// A constant 80 that ignores all saved progress.
	/// </summary>
	public static float cakeCarveRadius {
		get {
			return 80f;
		}
	}
	public static int luck {
		get {
			return _luck[SaveObject.Get<Progress>().luck];
		}
	}
	#endregion
	
	#region OpponentStats
	/// <summary>
	/// Each opponent has its own health and money tables, with 9, 8, 7, 6 and 4 entries for
	/// opponents one to five. Each table is indexed by that opponent's own saved level.
	/// </summary>
	static float[] _opponent1Health = new float[]{666f, 10f, 19f, 30f, 43f, 57f, 71f, 83f, 93f};
	static float[] _opponent2Health = new float[]{666f, 30f, 50f, 73f, 100f, 128f, 157f, 185f};
	static float[] _opponent3Health = new float[]{666f, 61f, 91f, 124f, 160f, 196f, 231f};
	static float[] _opponent4Health = new float[]{666f, 110f, 152f, 198f, 247f, 278f};
	static float[] _opponent5Health = new float[]{666f, 275f, 326f, 370f};
	static float[] _opponent1Money = new float[]{1f, 150f, 400f, 2750f, 28000f, 240000f, 1620000f, 9275000f, 60000000f};
	static float[] _opponent2Money = new float[]{2f, 700f, 4500f, 45000f, 400000f, 2800000f, 16500000f, 100000000f};
	static float[] _opponent3Money = new float[]{3f, 5650f, 55000f, 500000f, 3400000f, 20200000f, 125000000f};
	static float[] _opponent4Money = new float[]{4f, 65000f, 600000f, 4000000f, 24000000f, 150000000f};
	static float[] _opponent5Money = new float[]{5f, 5300000f, 31500000f, 200000000f};
	static float[] _opponentDefendLaunch = new float[]{0.8f, 0.8f, 0.9f, 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f};
	static float[] _opponentNormalLaunch = new float[]{1f, 1.25f, 1.33f, 1.42f, 1.50f, 1.58f, 1.67f, 1.75f, 1.833f};
	static float[] _opponentPerfectLaunch = new float[]{1f, 1.5f, 1.67f, 1.83f, 2f, 2.17f, 2.33f, 2.50f, 2.67f};

	/// <summary>
	/// `curOpponent` 0–4 selects the table, and that opponent's level field selects the entry. Any
	/// other `curOpponent` value returns 0.
	/// </summary>
	public static float opponentMoney {
		get {
			int curOpp = SaveObject.Get<Progress>().curOpponent;
			switch (curOpp) {
				case 0: return _opponent1Money[SaveObject.Get<Progress>().opponent1];
				case 1: return _opponent2Money[SaveObject.Get<Progress>().opponent2];
				case 2: return _opponent3Money[SaveObject.Get<Progress>().opponent3];
				case 3: return _opponent4Money[SaveObject.Get<Progress>().opponent4];
				case 4: return _opponent5Money[SaveObject.Get<Progress>().opponent5];
			}
			return 0;
		}
	}

	public static float opponentHealth {
		get {
			int curOpp = SaveObject.Get<Progress>().curOpponent;
			switch (curOpp) {
				case 0: return _opponent1Health[SaveObject.Get<Progress>().opponent1];
				case 1: return _opponent2Health[SaveObject.Get<Progress>().opponent2];
				case 2: return _opponent3Health[SaveObject.Get<Progress>().opponent3];
				case 3: return _opponent4Health[SaveObject.Get<Progress>().opponent4];
				case 4: return _opponent5Health[SaveObject.Get<Progress>().opponent5];
			}
			return 0;
		}
	}

	/// <summary>
	/// All five opponents share one nine-entry launch table, offset by 0, +1, +2, +3 and +5. Each
	/// offset puts the highest level its money table allows on the last index, 8. For example,
	/// opponent five at level 3 reads index 8, giving 1.5. Opponent two at level 1 reads index 2,
	/// giving 0.9.
	/// </summary>
	public static float opponentDefendLaunch {
		get {
			int curOpp = SaveObject.Get<Progress>().curOpponent;
			switch (curOpp) {
				case 0: return _opponentDefendLaunch[SaveObject.Get<Progress>().opponent1];
				case 1: return _opponentDefendLaunch[SaveObject.Get<Progress>().opponent2+1];
				case 2: return _opponentDefendLaunch[SaveObject.Get<Progress>().opponent3+2];
				case 3: return _opponentDefendLaunch[SaveObject.Get<Progress>().opponent4+3];
				case 4: return _opponentDefendLaunch[SaveObject.Get<Progress>().opponent5+5];
			}
			return 0;
		}
	}

	/// <summary>
	/// Uses the same per-opponent offsets as `opponentDefendLaunch`. For example, opponent three at
	/// level 2 reads index 4, giving 1.50.
	/// </summary>
	public static float opponentNormalLaunch {
		get {
			int curOpp = SaveObject.Get<Progress>().curOpponent;
			switch (curOpp) {
				case 0: return _opponentNormalLaunch[SaveObject.Get<Progress>().opponent1];
				case 1: return _opponentNormalLaunch[SaveObject.Get<Progress>().opponent2+1];
				case 2: return _opponentNormalLaunch[SaveObject.Get<Progress>().opponent3+2];
				case 3: return _opponentNormalLaunch[SaveObject.Get<Progress>().opponent4+3];
				case 4: return _opponentNormalLaunch[SaveObject.Get<Progress>().opponent5+5];
			}
			return 0;
		}
	}

	public static float opponentPerfectLaunch {
		get {
			int curOpp = SaveObject.Get<Progress>().curOpponent;
			switch (curOpp) {
				case 0: return _opponentPerfectLaunch[SaveObject.Get<Progress>().opponent1];
				case 1: return _opponentPerfectLaunch[SaveObject.Get<Progress>().opponent2+1];
				case 2: return _opponentPerfectLaunch[SaveObject.Get<Progress>().opponent3+2];
				case 3: return _opponentPerfectLaunch[SaveObject.Get<Progress>().opponent4+3];
				case 4: return _opponentPerfectLaunch[SaveObject.Get<Progress>().opponent5+5];
			}
			return 0;
		}
	}
	#endregion

	#region Levels
	/// <summary>
	/// The item tables have four entries, so upgrade levels 0–3 are valid. `fuelRegen` and
	/// `fuelAdd` share `fuelFajitaUpgrade`, the three chili values share `chiliBombUpgrade`, and
	/// both pepper values share `paparazziPepperUpgrade`.
	/// </summary>
	static float[] _fuelRegen = new float[]{0.006f, 0.007f, 0.008f, 0.009f};
	static float[] _fuelAdd = new float[]{4f, 6f, 8f, 10f};
	static float[] _chiliBoomHorizontal = new float[]{100f, 175f, 250f, 325f};
	static float[] _chiliBoomExplosRadius = new float[]{375f, 425f, 475f, 575f};
	static float[] _chiliBoomVertical = new float[]{50f, 55f, 60f, 65f};
	static float[] _pepperSpeedMult = new float[]{1.3f, 1.45f, 1.6f, 1.75f};
	static float[] _pepperHurtMult = new float[]{1.25f, 1.5f, 1.75f, 2f};
	static float[] _cashDoublerTime = new float[]{2f, 2.5f, 3f, 3.5f};

	public static float fuelRegen {
		get {
			return _fuelRegen[SaveObject.Get<Progress>().fuelFajitaUpgrade];
		}
	}
	public static float fuelAdd {
		get {
			return _fuelAdd[SaveObject.Get<Progress>().fuelFajitaUpgrade];
		}
	}
	public static float chiliBoomHorizontal {
		get {
			return _chiliBoomHorizontal[SaveObject.Get<Progress>().chiliBombUpgrade];
		}
	}
	public static float chiliBoomExplosRadius {
		get {
			return _chiliBoomExplosRadius[SaveObject.Get<Progress>().chiliBombUpgrade];
		}
	}
	public static float chiliBoomVertical {
		get {
			return _chiliBoomVertical[SaveObject.Get<Progress>().chiliBombUpgrade];
		}
	}
	public static float pepperSpeedMult {
		get {
			return _pepperSpeedMult[SaveObject.Get<Progress>().paparazziPepperUpgrade];
		}
	}
	public static float pepperHurtMult {
		get {
			return _pepperHurtMult[SaveObject.Get<Progress>().paparazziPepperUpgrade];
		}
	}
	public static float cashDoublerTime {
		get {
			return _cashDoublerTime[SaveObject.Get<Progress>().cashDoubleUpgrade];
		}
	}
	#endregion
}
