/*
 * Moves the object around a loop in the x-y plane in 0.5-unit steps each frame. From (68,-43,85)
 * it goes down y past -70, along x past 0, up y past -20, then back along x past 68, and repeats.
 * The flag belongs to each instance and is true on the x legs.
 */
using UnityEngine;

public class stage0198 : MonoBehaviour {
	private bool move_x_flag;
	void Awake(){
		transform.position = new Vector3(68, -43, 85);
		move_x_flag = false;
	}
	void Update () {
		if(move_x_flag){
			if(transform.position.y < -70){
				float new_x = transform.position.x - 0.5f;
				transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
				// Strict comparisons end each leg one step beyond its bound: x stops at -0.5 and
				// 68.5, and y stops at -70.5 and -19.5.
				if(transform.position.x < 0){
					move_x_flag = false;
				}
			}else if(transform.position.y >= -70){
				float new_x = transform.position.x + 0.5f;
				transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
				if(transform.position.x > 68){
					move_x_flag = false;
				}
			}
		}else{
			if(transform.position.x > 0){
				float new_y = transform.position.y - 0.5f;
				transform.position = new Vector3(transform.position.x, new_y, transform.position.z);
				if(transform.position.y < -70){
					move_x_flag = true;
				}
			}else if(transform.position.x <= 0){
				float new_y = transform.position.y + 0.5f;
				transform.position = new Vector3(transform.position.x, new_y, transform.position.z);
				if(transform.position.y > -20){
					move_x_flag = true;
				}
			}
			
		}
	}
}
