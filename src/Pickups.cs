/*
 * When the player touches the pickup, it restores power, may report a task, and is then destroyed.
 */
using UnityEngine;

public class Pickups : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            // Power above 0.5 is capped at 1, and lower power gains 0.5: 0.7 becomes 1 and 0.3
            // becomes 0.8; full power is left unchanged.
            if (StatusBar.Power < 1)
            {
                if(StatusBar.Power > 0.5f)
                {
                    StatusBar.Power = 1;
                }
                else
                {
                    StatusBar.Power += 0.5f;
                }
            }

            // Only pickups carrying a TaskCompelete component report a task; objective ones
            // finish the current objective outright.
            if (GetComponent<TaskCompelete>())
            {
                if (GetComponent<TaskCompelete>().ObjectiveTask) LevelManager.Instance.TaskCompelete(true);
                else LevelManager.Instance.TaskCompelete();
            }

            // The pickup is removed even when power was already full.
            Destroy(gameObject);
        }
    }
}
