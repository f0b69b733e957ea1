/*
 * Offers a completion method with an empty body, so calling it changes nothing.
 */
using UnityEngine;

public class ObjectiveTask : MonoBehaviour
{
    public void ObjectiveCompelete() { }
}
