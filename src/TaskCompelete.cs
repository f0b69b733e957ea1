/*
 * Pickups reads this marker on touch; its flag makes the reported task an objective.
 */
using UnityEngine;

public class TaskCompelete : MonoBehaviour
{
    public bool ObjectiveTask = false;
}
