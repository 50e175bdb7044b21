using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A gummy the hero can land on; the active ones are listed for the fake colliders.
/// </summary>
public class BasicEnemy : MonoBehaviour
{
	public static List<BasicEnemy> active = new List<BasicEnemy>();

	void OnEnable() { active.Add(this); }
	void OnDisable() { active.Remove(this); }
}
