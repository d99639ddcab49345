/*
 * Moves any collider staying in the poleFrom trigger to the poleTo position, keeping the
 * collider's own height.
 */
using UnityEngine;

public class stage0211 : MonoBehaviour {
	/// <summary>
	/// This field is static, so the position that poleTo's Start stores is the one that poleFrom
	/// reads.
	/// </summary>
	private static Vector3 positionTo = Vector3.zero;
	
	void Start () {
		if(transform.name == "poleTo"){
			positionTo = transform.position;
		}
	}
	
	void OnTriggerStay(Collider collider){
		if(transform.name == "poleFrom"){
			positionTo.y = collider.transform.position.y;
			collider.transform.position = positionTo;
		}
	}
}
