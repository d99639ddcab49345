/*
 * Eases toward an X tilt that swings ±40 degrees over time. Objects at z≤0 face Y=180 and swing
 * with the opposite sign.
 */
using UnityEngine;

public class stage0164 : MonoBehaviour {
    void Update () {
		float position_z = transform.position.z;
		float speed = 2.00f;
		float y_angle = Mathf.Sin(((position_z <= 0)?-1:1) * Time.time) * 40;
    	Quaternion TargetRotation = Quaternion.Euler(y_angle, (position_z <= 0)?180:0, 0);
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}
		
}
