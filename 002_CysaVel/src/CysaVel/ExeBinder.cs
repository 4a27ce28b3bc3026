/*
 * Unity component that only exposes two public integer ids for each object.
 */
using UnityEngine;

namespace CysaVel
{
    public class ExeBinder : MonoBehaviour 
    {
        public int exe_unit_id;
        public int copy_enemy_id;

        void Star()
        {
        }

        void Update()
        {
        }
    }
}
