using CysaVel.PB;
using Net;
using UnityEngine;
using UnityLibCs;
using UnityStandard;
