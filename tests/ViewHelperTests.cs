/*
 * Bare GameObjects are given sized MeshRenderers, and the layout helper components on them are
 * stepped and checked by reading the resulting positions. Sized sets the renderer size that gives
 * each object its bounds.
 */
using UnityEngine;
using Xunit;

public class ViewHelperTests
{
	static MeshRenderer Sized(GameObject go, float x, float y)
	{
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.size = new Vector2(x, y);
		return r;
	}

	[Fact]
	public void LeftenMe_PutsLeftEdgeAtOriginalXOnlyPastThresholdSinceLastShift()
	{
		GameObject go = new GameObject("vtLeften");
		go.transform.localPosition = new Vector3(10, 0, 0);
		MeshRenderer r = Sized(go, 2, 1);
		go.AddComponent<LeftenMe>();

		Engine.Step(2);
		// Width 2 at x 10 puts the left edge at 9, and two steps bring no shift.
		Assert.Equal(10f, go.transform.localPosition.x);

		r.size = new Vector2(3, 1);
		Engine.Step(1);
		// Growing to width 3 shifts x to 11.5, so the left edge, 11.5 - 1.5, lands on the original
		// 10.
		Assert.Equal(11.5f, go.transform.localPosition.x);
		Assert.Equal(10f, r.bounds.min.x);

		// With no further size change, five more steps leave x in place.
		Engine.Step(5);
		Assert.Equal(11.5f, go.transform.localPosition.x);
	}

	[Fact]
	public void LeftenMe_SkipsFramesWhileRotatingAndShiftsOnceRotationHolds()
	{
		GameObject go = new GameObject("vtLeftenRot");
		GameObject child = new GameObject("vtLeftenRotChild");
		child.transform.parent = go.transform;
		child.transform.localPosition = new Vector3(5, 0, 0);
		Sized(child, 2, 1);
		go.AddComponent<LeftenMe>();

		for (int i = 1; i <= 3; i++)
		{
			go.transform.localRotation = Quaternion.Euler(0, 0, i * 10);
			Engine.Step(1);
			// While the rotation changes every frame, the parent stays at 0.
			Assert.Equal(0f, go.transform.localPosition.x);
		}

		Engine.Step(1);
		// One frame with a steady rotation moves the parent to -4.
		Assert.Equal(-4f, go.transform.localPosition.x);
	}

	[Fact]
	public void AddToLeft_SitsOffsetBeyondParentRendererLeftOrRightEdge()
	{
		GameObject parent = new GameObject("vtKeyText");
		parent.transform.localPosition = new Vector3(100, 20, 0);
		Sized(parent, 40, 10);
		GameObject left = new GameObject("vtKeyIcon");
		left.transform.parent = parent.transform;
		left.AddComponent<AddToLeft>();
		GameObject right = new GameObject("vtKeyIconRight");
		right.transform.parent = parent.transform;
		AddToLeft toRight = right.AddComponent<AddToLeft>();
		toRight.toRightInstead = true;
		toRight.offset = 5;

		Engine.Step(1);
		Assert.Equal(30f, left.transform.position.x);
		// The parent spans 80 to 120. The right icon sits at edge 120 plus offset 5, giving 125,
		// and the left icon ends up at 30 with its default settings.
		Assert.Equal(125f, right.transform.position.x);
	}

	[Fact]
	public void MoveUpNDown_RestsAtZeroOnLowerHalfWhereMoveLeftNRightSwingsClamped()
	{
		GameObject up = new GameObject("vtPointer");
		up.transform.localPosition = new Vector3(7, 3, 0);
		MoveUpNDown bob = up.AddComponent<MoveUpNDown>();
		bob.phase = Mathf.PI / 2;
		bob.frequency = Mathf.PI;
		MoveLeftNRight sway = new GameObject("vtArrow").AddComponent<MoveLeftNRight>();
		sway.phase = Mathf.PI / 2;
		sway.frequency = Mathf.PI;
		sway.amplitude = 200;

		Engine.Step(1);
		// The first step lifts y from 3 to 16 and leaves x at 7, while the sway reaches 100.
		Assert.Equal(16f, up.transform.localPosition.y, 3);
		Assert.Equal(7f, up.transform.localPosition.x);
		Assert.Equal(100f, sway.transform.localPosition.x);

		Engine.Step(1);
		// The second step puts y at rest on 0 and the sway at -150.
		Assert.Equal(0f, up.transform.localPosition.y);
		Assert.Equal(-150f, sway.transform.localPosition.x);
	}
}
