/*
 * Eases the rotation toward Euler angles that each grow 10 degrees per second, with Y and Z
 * negative.
 */
using UnityEngine;

public class stage0166 : MonoBehaviour {
    void Update () {
		float speed = 2.00f;
    	Quaternion TargetRotation = Quaternion.Euler(Time.time*10, -Time.time*10, -Time.time*10);
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}
		
}
