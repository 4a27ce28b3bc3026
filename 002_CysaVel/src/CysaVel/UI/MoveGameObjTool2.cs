/*
 * Changes the layout for one screen-aspect class. On start, it looks up the scene's UIScreen and
 * compares its current ScreenSize with type. Only on a match does it write position, scale and
 * rotation to each object, then shift its horizontal anchor and resize sprites to their pixel
 * size. The per-index lists work as in the single-language tool: a short list skips the objects
 * past its end.
 */
namespace CysaVel.UI
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MoveGameObjTool2 : MonoBehaviour
    {
        public List<bool> anchorXObjs = new List<bool>();
        public int anchorOffsetX;
        public List<GameObject> Objs = new List<GameObject>();
        public List<Vector3> posObjs = new List<Vector3>();
        public List<Vector3> rotateObjs = new List<Vector3>();
        public List<Vector3> scaleObjs = new List<Vector3>();
        public UIScreen.ScreenSize type;

        private void Start()
        {
            // FindObjectOfType returns the first active UIScreen it finds. The size is read only
            // once, here in Start, so a later change of aspect does not re-run this layout.
            UIScreen screen = UnityEngine.Object.FindObjectOfType<UIScreen>();
            if (this.type == screen.GetScreenSize())
            {
                for (int i = 0; i < this.Objs.Count; i++)
                {
                    if (this.Objs[i] != null)
                    {
                        this.SetObjsVec(i, this.posObjs, VectorType.POS);
                        this.SetObjsVec(i, this.scaleObjs, VectorType.SCALE);
                        this.SetObjsVec(i, this.rotateObjs, VectorType.ROTATE);
                        // The anchor step comes after the transform writes, so anchoring and
                        // MakePixelPerfect act on the transform values just set.
                        this.SetObjAnchorX(i, this.anchorXObjs);
                    }
                }
            }
        }

        private void SetObjAnchorX(int index, List<bool> anchorXObjs)
        {
            // An anchor flag is applied only to objects that have one. The flag and anchorOffsetX
            // are passed on unchanged to MoveAnchorXToFitIphoneX.
            if (anchorXObjs.Count > index)
            {
                UIWidget component = this.Objs[index].GetComponent<UIWidget>();
                UITools.MoveAnchorXToFitIphoneX(component, anchorXObjs[index], this.anchorOffsetX);
                UISprite sprite = this.Objs[index].GetComponent<UISprite>();
                // Only objects that have a UISprite are resized to pixel-perfect, and each resize
                // is logged by object name.
                if (sprite != null)
                {
                    LogFact.Inst().LogMsg("i am fixing UISprite : " + this.Objs[index].name);
                    sprite.MakePixelPerfect();
                }
            }
        }

        private void SetObjsVec(int index, List<Vector3> vets, VectorType t)
        {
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

                    // SetObjsVec handles only the three transform kinds. An ANCHOR_X request is
                    // logged as an error and not applied, because anchors go through
                    // SetObjAnchorX.
                    case VectorType.ANCHOR_X:
                        LogFact.Inst().LogError("Here cannot handle VectorType.ANCHOR_X");
                        break;
                }
            }
        }
    }
}
