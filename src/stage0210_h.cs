/*
 * Sets z to swing 15 units either side of 0, with a period of 2π seconds.
 */
using UnityEngine;

public class stage0210_h : MonoBehaviour {
    void Update () {
		float new_z = 15 * Mathf.Sin(Time.time);
		transform.position = new Vector3(transform.position.x, transform.position.y, new_z);
	}
		
}
