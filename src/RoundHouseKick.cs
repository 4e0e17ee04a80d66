/*
 * When anything enters the trigger, it puts the Ghost tracker to sleep and makes the entering
 * object jump through its PlayerController.
 */
using UnityEngine;

public class RoundHouseKick : MonoBehaviour {
	public Tracker Ghost;

	void OnTriggerEnter(Collider other) 
	{
		this.Ghost.GoToSleep();
		other.GetComponent<PlayerController>().Jump();
	}


}
