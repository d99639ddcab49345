/*
 * Eases the Y rotation toward -10, -8 or -7 degrees per second, by height: above -1, from -50 to
 * -1, or below -50.
 */
using UnityEngine;

public class stage0191 : MonoBehaviour {
		
    void Update () {
		// At 1, easing is half as fast as in the sibling scripts.
		float speed = 1f;
		
		Quaternion TargetRotation;
		
		if(transform.position.y > -1){
			TargetRotation = Quaternion.Euler(0, -Time.time*10, 0);
		}else if(transform.position.y < -50){
			TargetRotation = Quaternion.Euler(0, -Time.time*7, 0);
		}else {
			TargetRotation = Quaternion.Euler(0, -Time.time*8, 0);
		}
		
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}		
}
