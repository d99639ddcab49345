/*
 * Turns on gravity for this rigidbody while an object named ball stays in contact with it and the
 * camera's static mode is shooting.
 */
using UnityEngine;

public class stage0170 : MonoBehaviour {
	void OnCollisionStay(Collision collisionInfo){
		string playerName = collisionInfo.collider.gameObject.name;
		if(mainCameraScript.s_mode == "shooting" && playerName == "ball"){
			rigidbody.useGravity = true;
		}
	}	
}
