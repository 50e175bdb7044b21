/*
 * Each frame, places this object offset units left of its parent Renderer's bounds, or right of
 * them when toRightInstead is set, keeping its own y and z.
 */
using UnityEngine;

public class AddToLeft : MonoBehaviour {

	public float offset = 50f;

	private Renderer toFollow;
	public bool toRightInstead;

	void Awake () {
		// Needs a parent with a Renderer; otherwise toFollow is null and Update throws on every
		// frame.
		toFollow = transform.parent.GetComponent<Renderer>();
	}

	
	// Update is called once per frame
	void Update () {
		if(!toRightInstead){
			Vector3 pos = transform.position;
			pos.x = toFollow.bounds.min.x - offset;

			transform.position = pos;
		}
		else{
			Vector3 pos = transform.position;
			pos.x = toFollow.bounds.max.x + offset;

			transform.position = pos;
		}
	}
}
