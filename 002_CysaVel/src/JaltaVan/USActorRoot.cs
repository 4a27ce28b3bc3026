/*
 * Unity component carrying serialized data only: one actor resource path plus a list of sub-actor
 * entries, each giving a resource path, attach paths and a local offset, rotation and scale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using JaltaVan;

namespace JaltaVan
{
    public  class USActorRoot:MonoBehaviour
    {
        [Serializable]
        public  class SubActorRoot
        {
            public string res_path = string.Empty;
            public string attach_rel_path = string.Empty;
            public UnityEngine.Vector3 localPos = UnityEngine.Vector3.zero;
            public UnityEngine.Vector3 localRot = UnityEngine.Vector3.zero;
            /// <summary>
            /// Scale defaults to one, not zero, so an entry left unedited keeps unit size.
            /// </summary>
            public UnityEngine.Vector3 localScale = UnityEngine.Vector3.one;
            public string attach_obj_path = string.Empty;
        }

        public string actor_res_path = string.Empty;
        public List<SubActorRoot> subAgents = new List<SubActorRoot>();

        /// <summary>
        /// Both lifecycle hooks are empty, so nothing here reads these fields.
        /// </summary>
        void Awake()
        {
        }

        void Start()
        {
        }
    }

}
