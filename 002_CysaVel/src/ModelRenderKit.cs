/*
 * Holds references to parts of a character model and offers three helpers. They swap the face
 * texture on the renderer's second material, play a clip on a secondary Animation, and show or
 * hide a simple shadow quad under a child named "shadow". The shadow quad is created once and is
 * only toggled afterwards.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ModelRenderKit : MonoBehaviour
{
    public SkinnedMeshRenderer skinnedMeshRenderer;
    public Texture currFace;
    public Texture normalFace;
    public Texture angerFace;
    public Texture painFace;
    public Animation subAnimation;
    public Transform shadow;
    public GameObject shadowCircle;
    public Transform wuqil;
    public Transform wuqir;
    public Renderer wuqilRenderer;
    public Renderer wuqirRenderer;

    public void SetFace(FaceType t) 
    {
        switch(t)
        {
            case FaceType.NORMAL:
                this.currFace = normalFace;
                break;
            case FaceType.ANGER:
                this.currFace = angerFace;
                break;
            case FaceType.PAIN:
                this.currFace = painFace;
                break;
        }

        // Reading materials gives this renderer its own material instances, so the new face does
        // not reach other renderers using the same material. A FaceType not listed above reapplies
        // the current face.
        skinnedMeshRenderer.materials[1].SetTexture("_MainTex", currFace);
    }

    public void PlayAnimation(string str, WrapMode mode, bool rewind = false, float speed = 1) {
        if (subAnimation != null && subAnimation.GetClip(str) != null)
        {
            // Wrap mode and speed are set on the clip's state; a missing Animation or clip does
            // nothing.
            subAnimation[str].wrapMode = mode;
            subAnimation[str].speed = speed;
            if (subAnimation.IsPlaying(str))
            {
                // Rewind applies only to a clip already playing; Play is called either way.
                if (rewind)
                    subAnimation.Rewind(str);
            }

            subAnimation.Play(str);
        }
    }

    public void ShowSimpleShadow(Texture tex)
    {
        if (this.shadowCircle == null)
        {
            if (this.shadow == null)
            {
                this.shadow = gameObject.transform.Find("shadow");
            }
            if (this.shadow != null)
            {
                if (!shadow.gameObject.activeSelf)
                {
                    shadow.gameObject.SetActive(true);
                }
                // Without a texture nothing is created, so the next call tries again.
                if (tex != null)
                {
                    // The quad is scaled to 2 units, rotated by (0, -180, -180) and offset 0.01
                    // along local Z; its collider is disabled.
                    GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
                    go.transform.SetParent(this.shadow);
                    go.transform.localScale = Vector3.one * 2;
                    go.transform.localRotation = Quaternion.Euler(new Vector3(0, -180, -180));
                    go.transform.localPosition = new Vector3(0, 0, 0.01f);
                    go.SetActive(true);
                    go.GetComponent<MeshCollider>().enabled = false;
                    go.GetComponent<MeshRenderer>().sharedMaterials[0].shader = Shader.Find("Unlit/Transparent");
                    go.GetComponent<MeshRenderer>().sharedMaterials[0].SetTexture("_MainTex", tex);

                    this.shadowCircle = go;
                }
            }
        }
        else
        {
            // Once the quad exists it is only reactivated, and tex is ignored.
            shadowCircle.SetActive(true);
        }
    }

    public void HideSimpleShadow()
    {
        if (this.shadowCircle != null)
        {
            shadowCircle.SetActive(false);
        }
    }
}
