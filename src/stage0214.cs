/*
 * Moves any collider staying in the poleFrom trigger to the exact poleTo position, height
 * included, stored by poleTo's Start.
 */
using UnityEngine;

public class stage0214 : MonoBehaviour {
	private static Vector3 positionTo = Vector3.zero;
	
	void Start () {
		if(transform.name == "poleTo"){
			positionTo = transform.position;
		}
	}
	
	void OnTriggerStay(Collider collider){
		if(transform.name == "poleFrom"){
			collider.transform.position = positionTo;
		}
	}
}
