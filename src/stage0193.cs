/*
 * Moves the object around a rectangle in 0.5-unit steps each frame. From (-40,-5,-0.5) it goes
 * down z to -100, then along x to 35, then up z to 10.5, then back along x to -40. The static flag
 * is shared by every instance, and each Awake resets it.
 */
using UnityEngine;

public class stage0193 : MonoBehaviour {
	/// <summary>
	/// True while moving along x and false while moving along z.
	/// </summary>
	public static bool move_x_flag;
	void Awake(){
		transform.position = new Vector3(-40, -5, -0.5f);
		move_x_flag = false;
	}
	void Update () {
		if(stage0193.move_x_flag){
			if(transform.position.z < -50){
				float new_x = transform.position.x + 0.5f;
				transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
				// Exact equality is reached because 0.5-unit steps from these start values land
				// exactly on each target in binary floats.
				if(transform.position.x == 35){
					move_x_flag = false;
				}
			}else if(transform.position.z >= -50){
				float new_x = transform.position.x - 0.5f;
				transform.position = new Vector3(new_x, transform.position.y, transform.position.z);
				if(transform.position.x == -40){
					move_x_flag = false;
				}
			}
		}else{
			if(transform.position.x < 0){
				float new_z = transform.position.z - 0.5f;
				transform.position = new Vector3(transform.position.x, transform.position.y, new_z);
				if(transform.position.z == -100){
					move_x_flag = true;
				}
			}else if(transform.position.x >= 0){
				float new_z = transform.position.z + 0.5f;
				transform.position = new Vector3(transform.position.x, transform.position.y, new_z);
				if(transform.position.z == 10.5){
					move_x_flag = true;
				}
			}
			
		}
	}
}
