// Stand-in for the tween library's component, of which only enabled is used.
using UnityEngine;

public class iTween : MonoBehaviour { }
