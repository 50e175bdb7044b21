using System.Collections.Generic;

/// <summary>
/// What happened in the current run.
/// </summary>
public class PlayerStats
{
	public List<SpecialEvent> specialEvents = new List<SpecialEvent>();
	public List<string> stars = new List<string>();
	public float distance;
}
