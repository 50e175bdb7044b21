/// <summary>
/// Recorded in PlayerStats.specialEvents; PinataFairy adds Ad when the hero reaches it.
/// </summary>
public enum SpecialEvent
{
	FirstPogoHit,
	Ad,
}
