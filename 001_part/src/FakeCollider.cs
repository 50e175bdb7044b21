using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FakeCollider : MonoBehaviour
{
	public Transform attachedRigidbody;
	public void CheckCollisions() { }
}
