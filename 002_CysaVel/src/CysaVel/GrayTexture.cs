/*
 * Grays a UITexture in one of two ways. If the texture has a material, that material is swapped
 * for a gray one that GrayUIController loads. Otherwise the texture's shader is swapped for the
 * gray shader. Awake records which of the two the texture started with, SetGray chooses the path
 * from that record, and Start applies the serialized m_gray.
 */
using UnityEngine;

namespace CysaVel
{
    [RequireComponent(typeof(UITexture))]
    public class GrayTexture : MonoBehaviour
    {
        public bool m_gray = false;

        private UITexture m_texture;
        private Material m_normalMaterial;
        private Shader m_normalShader;

        private void Awake()
        {
            m_texture = this.gameObject.GetComponent<UITexture>();
            ResetMaterialOrShader();
        }

        private void Start()
        {
            SetGray(m_gray);
        }

        private void OnDestroy()
        {
            
        }

        /// <summary>
        /// Re-records the current originals and leaves exactly one of the two fields set, which
        /// SetGray uses to choose its path. If the texture is missing, the previous record stays
        /// unchanged.
        /// </summary>
        public void ResetMaterialOrShader()
        {
            if (m_texture != null)
            {
                if (m_texture.material != null)
                {
                    m_normalMaterial = m_texture.material;
                    m_normalShader = null;
                }
                else
                {
                    m_normalShader = m_texture.shader;
                    m_normalMaterial = null;
                }
            }
        }

        public void SetGray(bool bGray)
        {
            // A recorded material selects the material path; otherwise the shader path is used,
            // even if the recorded shader is null.
            if (m_normalMaterial != null)
            {
                SetGray_Material(bGray);
            }
            else
            {
                SetGray_Shader(bGray);
            }
        }

        private void SetGray_Shader(bool bGray)
        {
            if (m_texture == null)
            {
                return;
            }

            m_gray = bGray;
            if (m_gray)
            {
                m_texture.shader = GrayUIController.Inst().GetGrayShader();
            }
            else
            {
                m_texture.shader = m_normalShader;
            }
        }

        private void SetGray_Material(bool bGray)
        {
            if (m_texture == null)
            {
                return;
            }

            m_gray = bGray;
            if (m_gray)
            {
                // The gray material is looked up by the original material's name and can be null
                // when no such resource exists.
                m_texture.material = GrayUIController.Inst().GetGrayMaterial(m_normalMaterial);
            }
            else
            {
                m_texture.material = m_normalMaterial;
            }
        }

    }
}
