/*
 * Gives other components a scene's main light through one public field.
 */
using UnityEngine;

namespace CysaVel
{
    public class UII_Scene : MonoBehaviour
    {
        public Light mainLight;
    }

}
