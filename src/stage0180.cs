using UnityEngine;

public class stage0180 : MonoBehaviour {
	public static float start_time;
	float start_z;
	
	void Awake(){
		start_z = transform.position.z;
	}
	
    void Update () {
		float time = Time.time;
		float position_z = start_z;
		// The phase lag grows with the starting z. Example: z=0 gives group 5 and a lag of 1 radian.
		float group = (position_z+50) / 10;
		float speed = 0.20f;
		
		
		float phase = time - speed * group;
		
		// Circles in the y-z plane around z=-70, with radius 30 in y and 50 in z.
		transform.position = new Vector3(transform.position.x, 30f * Mathf.Sin(phase), 50 * Mathf.Cos(phase) - 70);
	}
}
