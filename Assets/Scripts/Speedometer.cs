/*
 * Displays the current speed against a maximum and enlarges the text in two ways: a red,
 * persistent growth while over the maximum and a short pulse on speed gains. Two scale offsets are
 * tweened separately and summed by `UpdateSpdScale`. `SetMaxSpeed` should run first, because with
 * `maxSpeed` still 0 any positive speed counts as overflow.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;
public class Speedometer : MonoBehaviour {
	tk2dTextMesh curSpdT;
	tk2dTextMesh maxSpdT;
	float originalScale;
	float maxSpeed;

	float overflowScale = 0f;
	float bigBoostScale = 0f;
	bool wasOverflowing;
	bool isOverflowingNoMore;
	
	void Awake() {
		curSpdT = GetComponent<tk2dTextMesh>();
		maxSpdT = transform.FindChild("max").GetComponent<tk2dTextMesh>();
		originalScale = curSpdT.scale.x;
	}

	public void SetMaxSpeed(float maxSpeed) {
		maxSpdT.text = "/" + maxSpeed;
		this.maxSpeed = maxSpeed;
		SetSpeed(0, 0);
	}

	public void SetSpeed(float speed, float prevSpeed) {
		if (speed > maxSpeed) {
			// With speed 150 and max 100, this gives 0.25 + 50/75, about 0.917. The growth caps at
			// 1.75 from 112.5 over the max.
			overflowScale = 0.25f + Mathf.Min((speed-maxSpeed)/75f*1, 1.5f);
			curSpdT.color = Color.red;
			UpdateSpdScale();
		}
		else if (overflowScale > 0) {
			curSpdT.color = Color.black;
			PuppetMaster.Tween("scaleOverflowSpeed", DOTween.To(() => overflowScale, x=>overflowScale=x, 0, 0.275f)).SetEase(Ease.OutSine).OnUpdate(UpdateSpdScale);
		}
		
		if (speed-prevSpeed > 0 && !MainChar.instance.isLaunching) {
			// A gain of 10 gives 0.6, and gains of 25 or more clamp to 1.5. Gains during
			// `MainChar.instance.isLaunching` are ignored.
			bigBoostScale = Mathf.Clamp((speed-prevSpeed)/25f*1.5f, 0f, 1.5f);
			PuppetMaster.Tween("scaleSpeedoSpeed", DOTween.To(() => bigBoostScale, x=>bigBoostScale=x, 0, 0.275f)).SetEase(Ease.InBack).OnUpdate(UpdateSpdScale);
		}

		curSpdT.text = ((int)speed).ToString();
	}

	void UpdateSpdScale() {
		float newScale = originalScale + overflowScale + bigBoostScale;
		curSpdT.scale = new Vector3(newScale, newScale, 1f);
	}
}
