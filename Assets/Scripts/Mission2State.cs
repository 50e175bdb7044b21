/// <summary>
/// Stored in Mission2Data, so the order is fixed.
/// </summary>
public enum Mission2State
{
    locked,
    available,
    selected,
    achievement,
    accomplished,
    finished
}
