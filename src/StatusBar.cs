/*
 * Draws the static Power as the image fill each frame and calls game over once Power reaches zero
 * or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusBar : MonoBehaviour
{
    [SerializeField] Image img;
    public static float Power;

    void Start()
    {
        Power = 1;
    }

    void Update()
    {
        img.fillAmount = Power;
        if (Power <= 0) LevelManager.Instance.GameOver();
    }
}
