/*
 * Eases the Y rotation toward -10 degrees per second while bobbing y 10 units around -80, with a
 * period of 2π seconds.
 */
using UnityEngine;

public class stage0197 : MonoBehaviour {
    void Update () {
		float speed = 2.00f;
    	Quaternion TargetRotation = Quaternion.Euler(0, -Time.time*10, 0);
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
		
		float new_y = -80 + 10 * Mathf.Sin(Time.time);
		transform.position = new Vector3(transform.position.x, new_y, transform.position.z);
	}
		
}
