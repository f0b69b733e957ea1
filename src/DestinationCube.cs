/*
 * Fails the level when an Enmy-tagged collider enters this trigger.
 */
using UnityEngine;

public class DestinationCube : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		if(other.tag=="Enmy")
		{
			LevelManager.Instance.GameOver("Informer Escaped Successfully.");
		}
	}
}
