using UnityEngine;

/// <summary>
/// A collider checked by hand: a falling hero whose collider comes within radius of a gummy lands on it.
/// </summary>
public class FakeCollider : MonoBehaviour
{
	public Transform attachedRigidbody;
	public float radius = 60;

	public void CheckCollisions()
	{
		MainChar hero = attachedRigidbody.GetComponent<MainChar>();
		foreach (BasicEnemy enem in BasicEnemy.active.ToArray())
			if (hero.vY < 0 && Mathf.Abs(enem.transform.position.x - transform.position.x) < radius && Mathf.Abs(enem.transform.position.y - transform.position.y) < radius)
				hero.LandOnGummy(enem);
	}
}
