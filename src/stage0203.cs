/*
 * Turns rigidbody gravity on while the object is on or outside a box (x -90..80, y -22..80, z
 * -63..45) and off while it is strictly inside.
 */
using UnityEngine;

public class stage0203 : MonoBehaviour {
    void Update () {
		Vector3 position = transform.position;
		
		if(position.z >= 22+23 || position.z <= 22-85 
		|| position.x >= 5+75 || position.x <= 5-95
		|| position.y >= 29+51 || position.y <= 29-51){
			if(!rigidbody.useGravity){
				rigidbody.useGravity = true;
			}
		}else{
			if(rigidbody.useGravity){
				rigidbody.useGravity = false;
			}
		
		}
	}
}
