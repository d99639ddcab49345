/*
 * Turns rigidbody gravity on while the object is on or outside a box (x -70..70, y -75..25, z
 * -132..78) and off while it is strictly inside.
 */
using UnityEngine;

public class stage0199 : MonoBehaviour {
    void Update () {
		Vector3 position = transform.position;
		
		if(position.z>=13+65 || position.z<=13-145 
		|| position.x>=5+65 || position.x<=5-75
		|| position.y>=-25+50 || position.y<=-25-50){
			if(!rigidbody.useGravity){
				rigidbody.useGravity = true;
			}
		}else{
			if(rigidbody.useGravity){
				rigidbody.useGravity = false;
			}
		
		}
	}
}
