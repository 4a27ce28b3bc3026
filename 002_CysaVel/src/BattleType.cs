using CysaVel.PB;
using UnityEngine;
