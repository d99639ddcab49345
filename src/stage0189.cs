/*
 * Sets x to swing 30 units either side of 5, with a period of 2π seconds.
 */
using UnityEngine;

public class stage0189 : MonoBehaviour {
    void Update () {
		float new_x = 5 + 30 * Mathf.Sin(Time.time);
		transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
	}
		
}
