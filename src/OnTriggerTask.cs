/*
 * Reports one task to the level manager the first time the player enters the trigger, as an
 * objective when flagged, then optionally destroys itself.
 */
using UnityEngine;

public class OnTriggerTask : MonoBehaviour
{
    bool once;

    public bool ObjectiveTask;
    public bool DestroyObject;

    private void OnTriggerEnter(Collider other)
    {
        if (!once && other.tag == "Player")
        {
            once = true;
            if (ObjectiveTask) LevelManager.Instance.TaskCompelete(true);
            else LevelManager.Instance.TaskCompelete();

            if (DestroyObject) Destroy(gameObject);
        }
    }
}  
