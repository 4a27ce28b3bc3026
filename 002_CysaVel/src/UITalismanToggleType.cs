/*
 * Attaches a TalismanToggleType value to a GameObject.
 */
using UnityEngine;

public  class UITalismanToggleType : MonoBehaviour
{
    public CysaVel.TalismanToggleType type;
}
