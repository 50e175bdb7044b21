/*
 * Shows the thumb's openRecipe buttons once its recipe is in the saved unlocked list, and its
 * other buttons before that, refreshing on UpdateRecipesUnlocked and after UnlockMe.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecipeThumb : MonoBehaviour
{
	public string myRecipe;
	public int pieces = 1;

	void Awake()
	{
		Master.caller.Listen("UpdateRecipesUnlocked", UpdateMe);
	}

	public void UnlockMe()
	{
		// The saved recipePieces must reach pieces; they are checked here, not spent.
		if(SaveObject.Get<Progress>().recipePieces < pieces) return;
		SaveObject.Get<Progress>().recipesUnlocked.Add(myRecipe);
		MissionMaster2.Increment("recipeUnlocked");
		UpdateMe();
	}

	void UpdateMe()
	{
		bool isUnlocked = SaveObject.Get<Progress>().recipesUnlocked.Contains(myRecipe);
		foreach(UIButton button in gameObject.GetComponentsInChildren<UIButton>(true))
			button.gameObject.SetActive(button.onClick == "openRecipe" ? isUnlocked : !isUnlocked);
	}
}
