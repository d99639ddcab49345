/*
 * Every physics step, sets the local Z angle directly to 10 degrees per elapsed second, with no
 * easing.
 */
using UnityEngine;

public class stage0221 : MonoBehaviour {
    void FixedUpdate () {
		transform.localEulerAngles = new Vector3(0,0,Time.time*10);
	}
		
}
