/*
 * Eases toward a fixed Y of 90 while X turns at -10 degrees per second. The easing rate scales
 * with t.
 */
using UnityEngine;

public class stage0183 : MonoBehaviour {
    void Update () {
		float speed = 2.00f;
		Vector3 position = transform.position;
    	Quaternion TargetRotation = Quaternion.Euler(-Time.time*10, 90, 0);
		// Example: z=35 gives (0.5-1)*-100=50, and z=70 gives t=0, so there is no turn.
		float t = (position.z / 70f - 1) * -100;
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, t * Time.deltaTime * speed);
	}
		
}
