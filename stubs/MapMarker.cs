// Stand-in for the minimap's marker component: only whether it shows is kept.
using UnityEngine;

public class MapMarker : MonoBehaviour {
	public bool isActive = true;
}
