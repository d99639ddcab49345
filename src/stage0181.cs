/*
 * Swings x by ±20 around one of two centres, picked by z. The phase lags 0.2 radians for each 10
 * units of z, so objects in a row ripple.
 */
using UnityEngine;

public class stage0181 : MonoBehaviour {
    void Update () {
		float time = Time.time;
		float position_z = transform.position.z;
		float group = (position_z+50) / 10;
		float speed = 0.20f;
		
		float phase = time - speed * group;
		
		// z exactly -50 falls to the second centre.
		if(position_z > -50){
			float new_x = 29.66416358947754f + 20f * Mathf.Sin(phase);
			transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
			
		}else{
			float new_x = -26.84444999694824f + 20f * Mathf.Sin(phase);
			transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
			
		}
		
		
	}
		
}
