/*
 * Drains StatusBar.Power by 0.01 for each physics step the Player stays inside.
 */
using UnityEngine;

public class FireTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerStay(Collider other){
		if(other.tag=="Player")
		{
			StatusBar.Power-=0.01f;
		}
	}
	
}
