/*
 * Holds one level's settings and steps through its ordered objectives as LevelManager forwards
 * task reports. Each report raises taskCount. When the count reaches the current objective's Task,
 * or at once for an objective task, the objective's action runs, the index advances, taskCount
 * resets and the next objective's object is activated. Finishing the last objective completes the
 * level. On level 0, Update also fails the level three seconds after the webs run out during the
 * second objective.
 */
using UnityEngine;
public class LevelController : MonoBehaviour {
	public Transform RespawnPosition;
	public int WebCount;
	public string LevelInformation;
	public enum Actions {Null,ActiveJoyStick,DisActiveJoyStick,ActiveChild,DisActiveChild};
	[System.Serializable]
	public class Objectives{
		public GameObject obj;
		public int Task;
		public Actions DoAction;
		public string TaskDetails;

	}
	public Objectives[] objectives;
	public LevelManager levelManager;
	int objectiveCount;
		
	public int taskCount;
bool once;
	// Update is called once per frame
	void Update () {
		if(GameConfigration.CurrentLevel()==0)
		{
			if (objectiveCount == 1) {
				// Fewer than four tasks done with no web shots left schedules the failure; once is
				// never cleared, so it can be scheduled only one time.
				if (taskCount < 4 && LevelManager.WebCount == 0) {
					if (!once) {
						once = true;
						Invoke ("FinishWeb", 3);
					}
				} else {
					CancelInvoke ("FinishWeb");
				}
			}
			if(objectiveCount==2){
					CancelInvoke("FinishWeb");
			}
		}
	}
	void FinishWeb(){
		levelManager.GameOver("Out of Webshoots.");
	}

	public void TaskCompeleted(){
		taskCount++;
		// Example: with objectives[0].Task set to 3, the third call finishes objective 0.
		if(objectiveCount<objectives.Length&&taskCount>= objectives[objectiveCount].Task)
		{
			if( objectives[objectiveCount].DoAction !=Actions.Null)
			{
				doTask(objectives[objectiveCount].DoAction);
			}
			objectiveCount++;
			if(objectiveCount>= objectives.Length)
			{
				LevelManager.Instance.LevelCompelete();
			}
			else
			{
				taskCount=0;
				if(objectives[objectiveCount].TaskDetails!=string.Empty&&objectives[objectiveCount].TaskDetails!=" "&&objectives[objectiveCount].TaskDetails!=null)
				{
					// objectiveCount has already advanced, so finishing the first objective
					// reports objective 1.
					levelManager.objectiveBox.SetPopUpDetails("Objective Compelete","Objective Compelete","You have compeleted the objective "+objectiveCount.ToString()+" Successfully.\n"+objectives[objectiveCount].TaskDetails);
					levelManager.objectiveBox.gameObject.SetActive(true);
					Time.timeScale=0;
				}
			objectives[objectiveCount].obj.SetActive(true);
			}
		}
	}
		public void TaskCompeleted(bool objectiveTask){
		taskCount++;
		// A non-objective task only adds to taskCount; an objective task advances without checking
		// Task, and its popup neither checks the details text nor pauses time.
		if(objectiveTask&&objectiveCount<objectives.Length)
		{
				if( objectives[objectiveCount].DoAction !=Actions.Null)
			{
				doTask(objectives[objectiveCount].DoAction);
			}
			objectiveCount++;
			if(objectiveCount>= objectives.Length)
			{
				LevelManager.Instance.LevelCompelete();
			}
			else
			{
				taskCount=0;
				levelManager.objectiveBox.SetPopUpDetails("Objective Compelete","Objective Compelete","You have compeleted the objective "+objectiveCount.ToString()+" Successfully.\n"+objectives[objectiveCount].TaskDetails);
				levelManager.objectiveBox.gameObject.SetActive(true);
			objectives[objectiveCount].obj.SetActive(true);
			}
		}
	}
	
	void doTask(Actions task){
		switch(task){
			case Actions.ActiveJoyStick:
			levelManager.ShowJoyStick();
			break;
			case Actions.DisActiveJoyStick:
			levelManager.HideJoyStick();
			break;
			case Actions.ActiveChild:
			levelManager.Player.GetComponent<PlayerAttack>().Child.SetActive(true);
			break;
			case Actions.DisActiveChild:
			levelManager.Player.GetComponent<PlayerAttack>().Child.SetActive(false);
			break;

		}
	}
}
