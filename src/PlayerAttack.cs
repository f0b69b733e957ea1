using UnityEngine;

/// <summary>
/// The player's script; Child is the carried child that the level actions show and hide.
/// </summary>
public class PlayerAttack : MonoBehaviour {
	public GameObject Child;
}
