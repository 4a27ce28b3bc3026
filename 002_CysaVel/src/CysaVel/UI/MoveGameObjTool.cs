/*
 * On start, applies stored local position, scale and rotation values to a list of objects, but
 * only when the game's current language matches the chosen type. Each setting list is matched to
 * Objs by index, and any list may be shorter than Objs.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;

    public class MoveGameObjTool : MonoBehaviour
    {
        /// <summary>
        /// Objs, posObjs, rotateObjs and scaleObjs are parallel lists. Entry i of each vector list
        /// is applied to Objs[i].
        /// </summary>
        public List<GameObject> Objs = new List<GameObject>();
        public Main.VersionLangueType type;
        public List<Vector3> posObjs = new List<Vector3>();
        public List<Vector3> rotateObjs = new List<Vector3>();
        public List<Vector3> scaleObjs = new List<Vector3>();

        private void Start()
        {
            // When the language does not match, nothing is changed, so the objects keep their
            // authored transforms.
            if (Main.GetCurLangueTypeIsSame(this.type))
            {
                for (int i = 0; i < this.Objs.Count; i++)
                {
                    if (this.Objs[i] != null)
                    {
                        this.SetObjsVec(i, this.posObjs, VectorType.POS);
                        this.SetObjsVec(i, this.scaleObjs, VectorType.SCALE);
                        this.SetObjsVec(i, this.rotateObjs, VectorType.ROTATE);
                    }
                }
            }
        }

        private void SetObjsVec(int index, List<Vector3> vets, VectorType t)
        {
            // If a list has fewer entries than Objs, that setting is skipped for the extra
            // objects. For example, with three objects and two positions, the third object keeps
            // its position.
            if (vets.Count > index)
            {
                switch (t)
                {
                    case VectorType.POS:
                        this.Objs[index].gameObject.transform.localPosition = vets[index];
                        break;

                    case VectorType.SCALE:
                        this.Objs[index].gameObject.transform.localScale = vets[index];
                        break;

                    case VectorType.ROTATE:
                        this.Objs[index].gameObject.transform.localEulerAngles = vets[index];
                        break;
                }
            }
        }
    }
}
