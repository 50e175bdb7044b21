/// <summary>
/// The gummy that gives the pogo: the hero landing on it in its normal state starts MainCharStatePogo and uses it up.
/// </summary>
public class PogoGummy : BasicEnemy
{
}
