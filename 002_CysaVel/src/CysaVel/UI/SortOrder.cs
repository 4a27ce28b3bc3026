/*
 * Stores a single integer order value on its GameObject.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class SortOrder : MonoBehaviour
    {
        public int orderValue;        
    }
}
