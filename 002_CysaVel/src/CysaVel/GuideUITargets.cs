/*
 * A component that serializes a list of string Key and Value pairs, with HideInInspector keeping
 * the list out of the default inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{

    [Serializable]
    public class TargetNode
    {
        public string Key;
        public string Value;           
    }

    [Serializable]
    public class GuideUITargets : MonoBehaviour
    {
        [HideInInspector]
        public List<TargetNode> targets = new List<TargetNode>();        
    }    
}
