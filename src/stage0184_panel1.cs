/*
 * Moves the object around an ellipse in the y-z plane, centred at y=-10, z=-120, with radii 50 and
 * 80. One lap takes 4π seconds.
 */
using UnityEngine;

public class stage0184_panel1 : MonoBehaviour {
	void Update () {
		float original_y = -10f;
		float original_z = -120;
		
		float new_y = original_y + 50 * Mathf.Sin(Time.time/2);
		transform.position = new Vector3(transform.position.x, new_y, transform.position.z);
		
		
		float new_z = original_z + 80 * Mathf.Cos(Time.time/2);
		transform.position = new Vector3(transform.position.x, transform.position.y, new_z);
	}
}
