using UnityEngine;

public class EnemyAdvanced : MonoBehaviour {
	/// <summary>
	/// Disables this script, so the dead enemy no longer acts.
	/// </summary>
	public void Die(){
		this.enabled=false;
	}
}
