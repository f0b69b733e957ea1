/*
 * Spawns Particles at particlePosition when OnTriggerDestroy runs, then after 0.2 seconds reports
 * a task to LevelManager if a TaskCompelete component is attached, and destroys the object.
 */
using UnityEngine;

public class BarrelScript : MonoBehaviour {
	public GameObject Particles;
	public Transform particlePosition;
	// Use this for initialization
	void Start () {
		
	}
	
	public void OnTriggerDestroy () {
		Instantiate(Particles, particlePosition.position, particlePosition.rotation);
		Invoke("DestroyMe", 0.2f);
	}
	void DestroyMe(){
		if(GetComponent<TaskCompelete>()){
			if(GetComponent<TaskCompelete>().ObjectiveTask) LevelManager.Instance.TaskCompelete(true);
			else LevelManager.Instance.TaskCompelete();
		}
		Destroy(this.gameObject);
	}
}
