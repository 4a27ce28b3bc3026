/*
 * Drives a composite icon built from a frame sprite, a background sprite and a texture icon. Each
 * piece is reached through a serialized reference. Init and UpdateData write the frame sprite name
 * and hand the icon name and type to the texture. The sizing, graying and shaping calls then act
 * on the same game object. The subclasses in this document call Init first and then SetIconShape,
 * if they call it at all, so the shape material is applied after the texture has been assigned.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class IconTemplate : MonoBehaviour
    {
        public UIIconTexture m_icon;
        public UISprite m_frame;
        public UISprite m_bg;

        public enum ShapeType
        {
            CIRCLE = 0,     
            SQUARE,         
            RHOMBUS,        
            SKILL_CIRCLE,   
        }

        public void Init(string frameName,string bgName, string iconName, UIIconTexture.IconType type)
        {
            if (m_frame != null)
            {
                m_frame.spriteName = frameName;
            }

            if (m_icon != null)
            {
                m_icon.m_type = type;
                // m_type is assigned first so the new type is already in place when SetTexture
                // runs.
                m_icon.SetTexture(iconName, true);
            }
        }

        public void UpdateData(string frameName, string bgName, string iconName, UIIconTexture.IconType type)
        {
            this.FrameName = frameName;
            this.UpdateIcon(iconName, type);
        }

        /// <summary>
        /// Returns an empty string when no frame sprite is wired, and a value set on a missing
        /// frame is dropped without any error.
        /// </summary>
        public string FrameName
        {
            get
            {
                if (m_frame != null)
                {
                    return m_frame.spriteName;
                }
                return string.Empty;
            }
            set
            {
                if (m_frame != null)
                {
                    m_frame.spriteName = value;
                }
            }
        }

        /// <summary>
        /// Same null handling as FrameName, applied to the background sprite.
        /// </summary>
        public string BgName
        {
            get
            {
                if (m_bg != null)
                {
                    return m_bg.spriteName;
                }
                return string.Empty;
            }
            set
            {
                if (m_bg != null)
                {
                    m_bg.spriteName = value;
                }
            }
        }

        public void UpdateIcon(string iconName, UIIconTexture.IconType type)
        {
            if (m_icon != null)
            {
                m_icon.m_type = type;
                m_icon.SetTexture(iconName, true);
            }
        }

        /// <summary>
        /// Writes an absolute local scale for the whole template, replacing any scale that SetSize
        /// computed earlier.
        /// </summary>
        public void SetIconScale(float x, float y, float z)
        {
            this.gameObject.transform.localScale = new Vector3(x, y, z);
        }

        /// <summary>
        /// Scales the template so its frame covers x by y units: per axis, the requested size
        /// divided by the frame's local size. For example, a 100 by 100 frame with x = 80 and y =
        /// 60 gives a scale of (0.8, 0.6, 1). Does nothing without a frame.
        /// </summary>
        public void SetSize(float x, float y)
        {
            if (m_frame)
            {
                double scaleX = (double)x / m_frame.localSize.x;
                double scaleY = (double)y / m_frame.localSize.y;

                this.transform.localScale = new Vector3((float)scaleX, (float)scaleY, 1);
            }
        }

        /// <summary>
        /// Changes the pixel size of the icon's UITexture instead of scaling the transform, so the
        /// frame and background keep their size.
        /// </summary>
        public void SetWidget(int width,int height)
        {
            m_icon.GetComponent<UITexture>().width = width;
            m_icon.GetComponent<UITexture>().height = height;
        }

        /// <summary>
        /// Passes the whole game object to UITools.GrayObj with true; ResetColor passes false to
        /// undo it. Both are virtual so subclasses can extend them.
        /// </summary>
        public virtual void SetGray()
        {
            UITools.GrayObj(this.gameObject, true);
        }

        public virtual void ResetColor()
        {
            UITools.GrayObj(this.gameObject, false);
        }

        /// <summary>
        /// Swaps the icon texture's material for the one UITools returns for the shape. Any
        /// GrayTexture on the icon is reset after the swap, so it sees the new material.
        /// </summary>
        public void SetIconShape(ShapeType type)
        {
            UITexture t = m_icon.GetComponent<UITexture>();
            if (t != null)
            {
                t.material = UITools.GetShapeMaterial(type);                
            }
            GrayTexture g = m_icon.GetComponent<GrayTexture>();
            if (g != null)
            {
                g.ResetMaterialOrShader();
            }
        }
    }
}
