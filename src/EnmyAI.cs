/*
 * Chases and attacks the Player-tagged object. Each frame the enemy checks the player's distance:
 * within 20 units it turns toward the player and follows through the NavMeshAgent, and inside
 * attackingDistance it starts an attack. An attack picks a random code, enables either the foot or
 * the hand colliders, and passes the code to the Animator. When the animator reaches an RTA-tagged
 * state, the colliders are disabled and the next attack is allowed.
 */
using UnityEngine;

[RequireComponent(typeof(EnmyDamage))]
public class EnmyAI : MonoBehaviour {
	static string attack = "Attack";
	static string attackCode = "_AttackCode";
	static string follow = "Follow";
	static string webTag = "SpiderWeb";
	[SerializeField]
	float attackingDistance;
	private UnityEngine.AI.NavMeshAgent _nav;
	private Transform _player;
	private Animator anim;
	bool Dead;
	/// <summary>
	/// Cleared when an attack starts and set again only by AnimatorRestor, so one attack code is
	/// chosen per attack animation.
	/// </summary>
	bool canAttack;

	[SerializeField]
	Collider L_Foot, R_Foot, L_Hand, R_Hand;
	// Use this for initialization
	void Start () {
		canAttack=true;
		_nav = transform.GetComponent<UnityEngine.AI.NavMeshAgent> ();
		_player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = transform.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!Dead)
		CheckEnmy();
		AnimatorRestor();
	
	}

	void LookAt(){
    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.position - transform.position),  5 * Time.deltaTime);

	}
	void CheckEnmy(){
		if(Vector3.Distance(transform.position, _player.position)<20){// Player gets detected by enmy.
			LookAt();
			anim.SetBool(follow, true);
			_nav.SetDestination(_player.position);
			if(Vector3.Distance(transform.position, _player.position)<attackingDistance)// Enemy close enough to attack.
			{
				anim.SetBool(attack,true);
				if(canAttack)
				{
				canAttack=false;
// Integer Random.Range excludes its upper bound, so the value is 1 to 11: 1 to 5 use the feet and
// 6 to 11 the hands.
int attackCodeValue=Random.Range(1,12);// Attack Code Value
			if(attackCodeValue<6)
			{
				ActiveFoot();
			}
			else
			{
				ActiveHands();
			}

				anim.SetInteger(attackCode,attackCodeValue);
				}
				
			}
			else{
				anim.SetBool(attack,false);
			}
		}
		else
		{
			anim.SetBool(follow,false);
			_nav.SetDestination(transform.position);
		}
	}
	void AnimatorRestor(){
		if(anim.GetCurrentAnimatorStateInfo(0).IsTag("RTA"))
		{
			DisActiveAll();
		  canAttack=true;
		   anim.SetInteger(attackCode,0);
		}
	}
	void ActiveHands(){
		L_Hand.enabled=true;
		R_Hand.enabled=true;
	}
	void ActiveFoot(){
		L_Foot.enabled=true;
		R_Foot.enabled=true;
	}
	void DisActiveAll(){
		L_Hand.enabled=false;
		R_Hand.enabled=false;
		L_Foot.enabled=false;
		R_Foot.enabled=false;

	}
	public void Die(){
		anim.SetBool(attack,false);
		anim.SetBool(follow,false);
		DisActiveAll();
		transform.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled =false;
		this.enabled=false;

	}
}
