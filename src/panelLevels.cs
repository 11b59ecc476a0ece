/*
 * On each enable, hides all five level panels, then leaves only the first one showing.
 */
using UnityEngine;

public class panelLevels : MonoBehaviour {

    public GameObject panelLevels1, panelLevels2, panelLevels3, panelLevels4, panelLevels5;

    void OnEnable()
    {
        panelLevels1.SetActive(false);
        panelLevels2.SetActive(false);
        panelLevels3.SetActive(false);
        panelLevels4.SetActive(false);
        panelLevels5.SetActive(false);
        // Comes after the hides so the first panel ends active even though it was just
        // deactivated.
        panelLevels1.SetActive(true);
    }
}
