/*
 * Every physics step, sets the local X angle directly to -10 degrees per elapsed second, with no
 * easing.
 */
using UnityEngine;

public class stage0168 : MonoBehaviour {
    void FixedUpdate () {
		transform.localEulerAngles = new Vector3(-Time.time*10,0,0);
	}
		
}
