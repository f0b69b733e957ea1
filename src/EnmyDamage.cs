/*
 * Tracks enemy health from collision hits and web hits, and runs the shared death routine. A
 * PCL-tagged collision costs one power unless the animator is already in a Hit-tagged state, so
 * each hit animation counts only once. Update clears the Hit flag and calls Die once power falls
 * below 1, which takes five hits from the default of 5. Die runs once, hands off to whichever
 * movement component is present, and reports a task to LevelManager.
 */
using UnityEngine;

public class EnmyDamage : MonoBehaviour {
	[SerializeField]
	GameObject webMask;
	[SerializeField]
	GameObject Blood;
	public bool MainEnmy;
	public float Health =100;
	public int power=5;
	public bool Venom=false;
	int webcount=0;
	bool _once;
	bool dead;
	void OnCollisionEnter(Collision other) {
		if(other.collider.tag=="PCL"&&!dead){
			Debug.Log("Hit");
		if(!transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Hit"))
		{
			power--;
		Instantiate(Blood, other.collider.transform.position, other.transform.rotation);
		transform.GetComponent<Animator>().SetBool("Hit",true);
		}
	}
}
		// Update is called once per frame
		void Update () { 
			ResetAnimator();
			if(power<1)
			{
				Die();
			}
		
	}
	public void WebAttack(){
		webMask.SetActive(true);
		if(!Venom){
						// Without venom, a non-main enemy dies on its first web, while a main
						// enemy survives six webs and dies on the seventh.
						if(MainEnmy&&webcount<6)
		{
			 webcount++;
			 Invoke("disapearWeb", 2.0f);
		}
		else
		{
			CancelInvoke();
			Die();
		}
		}
		else{
			// With venom, seven webs are survived and the eighth kills, whether or not MainEnmy is
			// set.
			if(webcount<7)
		{
			 webcount++;
			 Invoke("disapearWeb", 2.0f);
		}
		else
		{
			CancelInvoke();
			Die();
		}
		}
	}
	void disapearWeb(){
		webMask.SetActive(false);
	}
	void ResetAnimator(){
		if(transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Hit")){
			transform.GetComponent<Animator>().SetBool("Hit",false);
		}

	}

	void Die(){
		if(!_once){
			dead=true;
			transform.GetComponent<MapMarker>().isActive = false;
			if(transform.GetComponent<EnemyAdvanced>())
				transform.GetComponent<EnemyAdvanced>().Die();
			else if(transform.GetComponent<EnmyAI>())
				transform.GetComponent<EnmyAI>().Die();
			else if(transform.GetComponent<iMove>())
			{
				transform.GetComponent<iMove>().enabled=false;
				if(transform.GetComponent<iTween>())
					transform.GetComponent<iTween>().enabled=false;
			}
		transform.GetComponent<Animator>().SetBool("Hit",false);
		transform.GetComponent<Animator>().SetBool("Die",true);
		_once=true;
		if(GetComponent<TaskCompelete>())
		{
			//if the dead target is mission complete or not
			if(GetComponent<TaskCompelete>().ObjectiveTask)
			{
				
				LevelManager.Instance.TaskCompelete(true);
			}
			else
			{	
				LevelManager.Instance.TaskCompelete();
			}

		}
		}
}
}
