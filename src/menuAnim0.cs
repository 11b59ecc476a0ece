/*
 * Plays the menu animation whenever enabled; SendCan shows Panel2 and sets can on four arrows.
 */
using UnityEngine;

public class menuAnim0 : MonoBehaviour
{


    public menuAnimArrow a1, a2, a3, a4;
    public GameObject Panel2;
    public GameObject soundBman;


    void OnEnable()
    {
        // Needs an Animation component holding a clip named menu.
        GetComponent<Animation>().Play("menu");
    }

    public void SendCan()
    {
        Panel2.SetActive(true);
        a1.can = true;
        a2.can = true;
        a3.can = true;
        a4.can = true;
    }


}
