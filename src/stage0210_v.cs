/*
 * Sets x to swing 15 units either side of 45, with a period of 2π seconds.
 */
using UnityEngine;

public class stage0210_v : MonoBehaviour {
    void Update () {
		float new_x = 45 + 15 * Mathf.Sin(Time.time);
		transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
	}
		
}
