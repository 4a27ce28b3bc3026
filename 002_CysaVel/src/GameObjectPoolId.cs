/*
 * Component carrying an integer id that stays -1 until something assigns it.
 */
using UnityEngine;

public class GameObjectPoolId : MonoBehaviour
{
    public int id = -1;
}
