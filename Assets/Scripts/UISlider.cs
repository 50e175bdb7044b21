using UnityEngine;

public class UISlider : UIItem
{
	public string onChange;
	public float percent { get; set; }

	/// <summary>The player drags the slider to p percent; percent holds it as 0..1.</summary>
	public void Slide(float p)
	{
		if (!UIControl.canControl || !gameObject.activeInHierarchy) return;
		percent = Mathf.Clamp(p / 100f, 0f, 1f);
		UI.React(this, onChange);
	}
}
