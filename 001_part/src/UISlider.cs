using UnityEngine;

public class UISlider : UIItem
{
	public string onChange;
	public float percent { get; set; }

	/// <summary>The player drags the slider to p (0..1).</summary>
	public void Slide(float p)
	{
		if (!UIControl.canControl || !gameObject.activeInHierarchy) return;
		percent = Mathf.Clamp(p, 0f, 1f);
		UI.React(this, onChange);
	}
}
