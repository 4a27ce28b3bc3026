using System.Collections.Generic;
using CysaVel;
using UnityEngine;
using Battle.Engine;
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel
{
    
    
}
