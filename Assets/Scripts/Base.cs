using UnityEngine;

/// <summary>
/// A gameplay object placed along the run: its Puppet, and its x in the run.
/// </summary>
public class Base : MonoBehaviour
{
	public Puppet pup { get { return GetComponent<Puppet>(); } }
	public float x { get { return transform.position.x; } }
}
