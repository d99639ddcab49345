/*
 * Destroys whatever stays in contact with this collider, and marks the shot failed when that is
 * the ball in flight.
 */
using UnityEngine;
using System;

[Serializable]
public class remover : MonoBehaviour
{
	public virtual void  OnCollisionStay(Collision collisionInfo)
	{
		string hit = collisionInfo.collider.gameObject.name;
		Destroy(collisionInfo.collider.gameObject);
		if (mainCameraScript.s_mode == "shooting" && hit == "ball") {
			mainCameraScript.s_mode = "stage_failed";
		}
	}

}
