/*
 * At Start, makes every child a brick with a box collider. Children whose names contain "fall" go
 * on layer 10; all others go on layer 9.
 */
using System;
using UnityEngine;

public class LevelMaker : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		buildLevel ();
	}
	void buildLevel(){
		for (int i = 0; i < transform.childCount; i++) {
			var child = transform.GetChild (i).gameObject;
			if (child.name.Contains ("Box")) {				
				// Children named with "Box" also get a very light rigidbody that can move only
				// vertically.
				var r = child.AddComponent<Rigidbody> ();
				r.mass = 0.001f;
				r.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX;
				r.drag = 2;
				r.angularDrag = 1;
			}

			child.AddComponent<BoxCollider> ();
			child.AddComponent<Brick> ();
			if (child.name.Contains ("fall")) {
				child.layer = 10;
			} else {
				child.layer = 9;
			}
		}
	}
	
}
