using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecipeThumb : MonoBehaviour
{
	public string myRecipe;
	public int pieces = 1;
	static List<string> unlocked = new List<string>();

	void Awake()
	{
		Master.caller.Listen("UpdateRecipesUnlocked", UpdateMe);
	}

	public void UnlockMe()
	{
		if(SaveObject.Get<Progress>().recipePieces < pieces) return;
		unlocked.Add(myRecipe);
		MissionMaster2.Increment("recipeUnlocked");
		UpdateMe();
	}

	void UpdateMe()
	{
		bool isUnlocked = unlocked.Contains(myRecipe);
		foreach(UIButton button in gameObject.GetComponentsInChildren<UIButton>(true))
			button.gameObject.SetActive(button.onClick == "openRecipe" ? isUnlocked : !isUnlocked);
	}
}
