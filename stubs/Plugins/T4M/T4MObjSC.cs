// Stand-in for T4M's terrain-mesh shader controller, a component the scene's terrain meshes carry;
// the files only switch its object on and off.
using UnityEngine;

public class T4MObjSC : MonoBehaviour
{
}
