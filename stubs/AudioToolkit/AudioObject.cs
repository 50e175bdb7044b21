// Stand-in for AudioObject
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioObject : MonoBehaviour
{
	public void Pause() { }
	public void Unpause() { }
}
