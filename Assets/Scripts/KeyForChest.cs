/*
 * A collected key flies from where it is to the KeyText1 label over one second, easing in and
 * keeping its z. It then goes back to its pool and tells FPI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class KeyForChest : MonoBehaviour
{
	void OnInstantiate()
	{
		Vector3 from = transform.position;
		Vector3 to = UI.Get("KeyText1").transform.position;
		DOTween.To(() => 0f, t => transform.position = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z), 1, 1f)
			.SetEase(Ease.InQuad)
			.OnComplete(Arrived);
	}

	void Arrived()
	{
		GetComponent<Puppet>().Pool();
		FPI.inst.OnSpawnKeyFinished();
	}
}
