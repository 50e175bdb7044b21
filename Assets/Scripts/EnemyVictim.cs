using UnityEngine;

/// <summary>
/// A gummy's particles (or any short-lived thing of a run): once started it lives its frames, then goes back to its pool.
/// </summary>
public class EnemyVictim : MonoBehaviour
{
	public int life = 40;

	public void StartLife(bool flip)
	{
		transform.localScale = new Vector3(flip ? -1 : 1, 1, 1);
		Puppet pup = GetComponent<Puppet>();
		pup.WaitToDo(pup.Pool, life);
	}
}
