/*
 * Static entry point that initializes, once, the save system, UI and game master, and then sets
 * the target frame rate to 60.
 */
using UnityEngine;

public static class Master {

	static bool mandatoryInitialized = false;
	static int framerate = 60;
	public static int version = 1;

	public static bool ingame{
		get{
			return GameMaster.ingame;;
		}
	}

	public static Caller caller{
		get{
			return PuppetMaster.caller;;
		}
	}

	public static void MandatoryInitialize(){ //must be called first before UGUI elements like sprites and buttons
		// Repeat calls return at once, so only the first call initializes anything.
		if (mandatoryInitialized)
			return;
		mandatoryInitialized = true;
		if (SaveObject.Initialize("_save_", null)){}
		UI.Initialize ();
		GameMaster.Initialize ();
		ChangeFrameRate ();
	}

	public static void ChangeFrameRate(){
		Application.targetFrameRate = framerate;
	}
}
