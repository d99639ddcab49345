/*
 * Eases the Y rotation toward -10 degrees per second for objects at z above 0, and toward -8
 * degrees per second for the rest.
 */
using UnityEngine;

public class stage0192 : MonoBehaviour {
    void Update () {
		float speed = 2.00f;
		
		Quaternion TargetRotation;
		
		if(transform.position.z > 0){
			TargetRotation = Quaternion.Euler(0, -Time.time*10, 0);
		}else{
			TargetRotation = Quaternion.Euler(0, -Time.time*8, 0);
		}
	
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}
		
}
