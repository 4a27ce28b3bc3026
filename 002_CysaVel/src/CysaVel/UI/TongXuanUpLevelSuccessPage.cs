/*
 * Filled by TongXuanLevelUpPage after a successful request, using the updated TongXuan and the
 * step flag. InitData sets the continue hint, clears the grid, and plays a title effect chosen by
 * the flag. It then adds one row comparing the entry's attribute one level below with its current
 * level.
 */
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 通玄升级或进阶成功界面
    /// </summary>
    public class TongXuanUpLevelSuccessPage : UIPage
    {
        public UILabel m_ClickToContinue;

        /// <summary>
        /// Anchor that the title effect is parented under.
        /// </summary>
        public GameObject m_particlePos;

        public UIGrid m_attGrid;

        public void InitData(TongXuan upLevelLaterTongXuan, bool isStep)
        {
            if (m_ClickToContinue != null)
            {
                m_ClickToContinue.text = LanguageManager.Instance.GetText_Common("clickToContinue");
            }

            UITools.CleanParentChlid(m_attGrid.gameObject);

            SetTitleEffect(isStep);
            SetTongXuanAtt(upLevelLaterTongXuan);
        }

        void SetTitleEffect(bool isStep)
        {
            string effectName = "fazhenshengji_fy_xuhuan";
            if(isStep == true)
            {
                effectName = "ui_shengjiechenggong_jing";
            }
            // The effect is attached only when creation returns an object.
            GameObject titleParticle = UITools.CreatEffect(effectName, 0.0f);
            if (titleParticle)
            {
                UITools.AddChildSafe(titleParticle, m_particlePos);
            }
        }

        void SetTongXuanAtt(TongXuan upLevelAfterTongXuan)
        {
            // The attribute type comes from the current level's row and is used for both sides, so
            // both sides compare the same attribute. For example, a level 5 entry compares the
            // values computed for level 4 and level 5.
            DictTongxuanLevelUpInfo.Model tongXuanLevelUpInfo = upLevelAfterTongXuan.TongXuanLevelUpInfoModel;
            if(tongXuanLevelUpInfo == null)
            {
                return;
            }
            Attribute beforeAtt = AttributeCalculateTools.TongxuanAttr(upLevelAfterTongXuan.HeroId, upLevelAfterTongXuan.Id, (upLevelAfterTongXuan.Level - 1), (AttributeEnum)tongXuanLevelUpInfo.attrType);
            Attribute afterAtt = AttributeCalculateTools.TongxuanAttr(upLevelAfterTongXuan.HeroId, upLevelAfterTongXuan.Id, upLevelAfterTongXuan.Level, (AttributeEnum)tongXuanLevelUpInfo.attrType);
            if (afterAtt != null)
            {
                GameObject obj = UITools.CreatObj("UI/Pages/TongXuan/TongXuanAttCompItem");
                if (obj != null)
                {
                    TongXuanAttCompItem attComp = obj.GetComponent<TongXuanAttCompItem>();
                    if (beforeAtt != null)
                    {
                        attComp.Init(beforeAtt.Text, afterAtt.Text, beforeAtt.ValueString, afterAtt.ValueString, beforeAtt.SymbolAddOrSub, afterAtt.SymbolAddOrSub);
                    }
                    else
                    {
                        // When no attribute exists one level below, the left side is left blank
                        // and only the new value shows.
                        attComp.Init(string.Empty, afterAtt.Text, string.Empty, afterAtt.ValueString, string.Empty, afterAtt.SymbolAddOrSub);
                    }
                    UITools.AddChild(obj, m_attGrid.gameObject);

                    attComp.AddEffect();
                }
            }
            // Repositioning runs even when no row was added.
            m_attGrid.repositionNow = true;
            m_attGrid.Reposition();
        }
    }
}
