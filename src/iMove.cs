using UnityEngine;

/// <summary>
/// Moves an enemy along its path; a dead enemy has it disabled.
/// </summary>
public class iMove : MonoBehaviour {
}
