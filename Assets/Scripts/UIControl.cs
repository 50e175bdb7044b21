/// <summary>
/// While false, UIButton.Click and UISlider.Slide ignore the player.
/// </summary>
public static class UIControl
{
	public static bool canControl { get; set; } = true;
}
