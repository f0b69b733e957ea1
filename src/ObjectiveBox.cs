/*
 * Keeps one shared instance in the static field for other code to use, and on request sets the
 * GameObject's name and both text labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveBox : MonoBehaviour
{
    public Text headingText;
    public Text instructionText;

    public static ObjectiveBox instanse;

    void Awake()
    {
        if (instanse)
        {
            // A later copy removes only this component and keeps its GameObject.
            Destroy(this);
            return;
        }
        instanse = this;
    }

    public void SetPopUpDetails(string popUpName, string heading, string instruction)
    {
        name = popUpName;
        headingText.text = heading;
        instructionText.text = instruction;
    }
}
