/*
 * Eases the Z rotation toward a swing of ±50 degrees. Objects at z above -50 follow the sine and
 * the rest follow the cosine, so the two groups are a quarter cycle apart.
 */
using UnityEngine;

public class stage0185 : MonoBehaviour {
    void Update () {	
		float speed = 2.00f;
		
    	Quaternion TargetRotation1 = Quaternion.Euler(0, 0, 50 * Mathf.Sin(Time.time));
    	Quaternion TargetRotation2 = Quaternion.Euler(0, 0, 50 * Mathf.Cos(Time.time));
		Vector3 position = transform.position;
		
		if(position.z > -50){
        	transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation1, Time.deltaTime * speed);
		}else{
			transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation2, Time.deltaTime * speed);
		}
	}
}
