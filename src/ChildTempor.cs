/*
 * When a Player-tagged collider enters this trigger, it reports a task to LevelManager if a
 * TaskCompelete component is attached, then destroys this object.
 */
using UnityEngine;

public class ChildTempor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player")
		{
			if(GetComponent<TaskCompelete>()){
				if(GetComponent<TaskCompelete>().ObjectiveTask) LevelManager.Instance.TaskCompelete(true);
				else LevelManager.Instance.TaskCompelete();
			}
			Destroy(this.gameObject);
		}
	}
}
