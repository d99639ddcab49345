/*
 * Eases the Z rotation toward 10 degrees per second, turning one way or the other by which 70-unit
 * band of z the object is in.
 */
using UnityEngine;

public class stage0162 : MonoBehaviour {
    void Update () {
		float position_z = transform.position.z;
		// Example: z=-90 gives floor(140/70)=2, which is even, so it turns negatively; z=-160
		// gives group 1, which turns positively.
		float group = Mathf.Floor((position_z + 230) / 70);
		float speed = 2.00f;
		
    	Quaternion TargetRotation = Quaternion.Euler(0, 0, ((group % 2 == 1)?1:-1) * Time.time*10);
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}
		
}
