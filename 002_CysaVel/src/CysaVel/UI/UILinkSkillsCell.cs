/*
 * One step of a combo strip: it shows a skill icon, an arrow toward the next step except on the
 * last, and a mask while the step is unused.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UILinkSkillsCell : MonoBehaviour
    {

        public UISprite m_arrow;
        public UISprite m_Mask;
        public SkillIcon s;
        /// <param name="skillId"></param>
        /// <param name="isLast"> 一排必多片的话将最后的箭头去掉 </param>
        public void Init(int skillId,bool isLast)
        {
            m_arrow.gameObject.SetActive(!isLast);
            s.InitData(skillId,null,true,false);
        }

        /// <summary>
        /// 刷新  
        /// </summary>
        /// <param name="isUse">是否吃掉了这段技能</param>
        public void ReFresh(bool isUse)
        {
            m_Mask.gameObject.SetActive(!isUse);
        }
        
    }
}
