/*
 * Shows a sprite for an economy type or for an item, next to a count label. The label reads "+N"
 * and is placed to the right of the sprite.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class PropIcon : MonoBehaviour
    {
        public UISprite m_Icon;
        public UILabel m_NumLabel;

        public void Init(EconomyEnum type,int num = 0)
        {
            m_Icon.spriteName = UICommon.GetPlayerEconomyPathByEconomy(type);
            SetNumber(num);
        }

        public void Init(int ClassId, int ObjId,  int Num = 0)
        {
            m_Icon.spriteName = UICommon.GetItemPath(ClassId, ObjId);           
            SetNumber(Num);
        }

        public void SetIconSize(int W, int H)
        {
            m_Icon.width = W;
            m_Icon.height = H;
            // After resizing, the label is moved to the sprite's new right edge with no gap.
            SetDistance(0);
        }

        public void SetFontSize(int size)
        {
            m_NumLabel.fontSize = size;
        }

        public void SetTextColor(Color color)
        {
            m_NumLabel.color = color;
        }

        /// <summary>
        /// Label x is the icon x plus half the icon width plus dis; y and z are kept. Width is an
        /// int, so 41 / 2 gives 20. For example, an icon at x 0 that is 41 wide with dis 5 puts the
        /// label at 25.
        /// </summary>
        public void SetDistance(int dis)
        {
            float vx, vy, vz;
            Vector3 postion;
            vx = m_Icon.transform.localPosition.x + m_Icon.width / 2 + dis;
            vy = m_NumLabel.transform.localPosition.y;
            vz = m_NumLabel.transform.localPosition.z;
            postion = new Vector3(vx, vy, vz);
            m_NumLabel.transform.localPosition = postion;
        }

        public void SetNumber(int num)
        {
            // A count of 3 shows "+3"; zero or a negative count clears the label.
            if (num > 0)
            {
                m_NumLabel.text = "+" + num.ToString();
            }
            else
            {
                m_NumLabel.text = string.Empty;
            }            
        }

    }
}
