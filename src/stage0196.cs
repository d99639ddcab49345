/*
 * Eases the rotation toward angles that grow 10 degrees per second on each axis. Type 0 turns Y
 * positively, and any other type turns it negatively.
 */
using UnityEngine;

public class stage0196 : MonoBehaviour {
	public int type;
	void Update () {
		float speed = 2.00f;
		Quaternion TargetRotation = Quaternion.identity;
    	
		if(type == 0){
			TargetRotation = Quaternion.Euler(Time.time*10, Time.time*10, -Time.time*10);
		}else{
			TargetRotation = Quaternion.Euler(Time.time*10, -Time.time*10, -Time.time*10f);
		}
		
        transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime * speed);
	}
		
}
