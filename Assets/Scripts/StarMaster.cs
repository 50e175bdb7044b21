/*
 * Sets Vectrosity's shared vector canvas to world space and parents it to this object. It then
 * draws point lines textured with `fullGraph`, and `MakeDots` adds ten random dots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;
using DG.Tweening;

public class StarMaster : MonoBehaviour {
	Canvas can;

	public Texture fullGraph;
	// Use this for initialization
	void Awake() {
		can = VectorLine.canvas;
		var canGo = VectorLine.SetupVectorCanvas();
		canGo.GetComponent<Canvas>();
		can.renderMode = RenderMode.WorldSpace;
		can.gameObject.layer = 0;
		can.sortingOrder = 0;

		SetParent(transform);

		int i = 60;
		while (i-->0) {
			var line = new VectorLine("Dots", new List<Vector2>(), fullGraph, 71f, LineType.Points);
			line.Draw();
		}

		MakeDots();
	}

	public void SetParent(Transform parent) {
		can.transform.SetParent(parent, true);
		can.transform.localPosition = Vector2.zero;
	}

	public void MakeDots() {
		var line = new VectorLine("Dots", new List<Vector2>(), fullGraph, 71f, LineType.Points);
		line.Draw();
		line.points2 = new List<Vector2>();
		line.drawEnd = 60;
		int i = 10;
		while (i-->0) {
			MakeADot(line.points2);
		}

		line.Draw();
	}

	void MakeADot(List<Vector2> lst) {
		// The int overload of `Random.Range` excludes its maximum, so each coordinate falls in
		// -100 to 99. The `Vector3` converts to `Vector2` and drops its zero z.
		lst.Add(new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100)));
	}
}
