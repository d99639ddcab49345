/*
 * Each frame, eases the rotation toward a Y angle of -10 degrees per elapsed second, closing
 * deltaTime*2 of the gap.
 */
using UnityEngine;

public class stage0160 : MonoBehaviour {
    void Update () {
		float speed = 2.00f;
    	Quaternion TargetRotation = Quaternion.Euler(0, -Time.time*10, 0);
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}
}
