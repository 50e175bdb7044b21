/// <summary>
/// The boosts of the power-up gummies.
/// </summary>
public static class GummyStats
{
	public static float pogoVertical = 40;
	public static float pogoHorizontal = 30;
}
