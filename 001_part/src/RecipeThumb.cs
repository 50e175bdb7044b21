using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecipeThumb : MonoBehaviour
{
	public void UnlockMe() { }
	public string myRecipe;
}
