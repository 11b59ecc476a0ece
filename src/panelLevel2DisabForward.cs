/*
 * Hides forwardButton while this object is active and shows it again once disabled.
 */
using UnityEngine;

public class panelLevel2DisabForward : MonoBehaviour
{
    public GameObject forwardButton;

    void OnEnable()
    {
       forwardButton.SetActive(false);
    }

    void OnDisable()
    {
        forwardButton.SetActive(true);
    }
}
