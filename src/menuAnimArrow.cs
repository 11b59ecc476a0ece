/*
 * Holds one flag, can, which the tests expect SendCan to set on each arrow.
 */
using UnityEngine;

public class menuAnimArrow : MonoBehaviour
{
    public bool can;
}
