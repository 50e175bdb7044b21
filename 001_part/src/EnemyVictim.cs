using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyVictim : MonoBehaviour
{
	public void Start2(bool arg) { }
}
