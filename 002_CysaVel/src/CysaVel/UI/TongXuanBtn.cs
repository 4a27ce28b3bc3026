/*
 * Shows the icon for one of a hero's TongXuan entries on a button sprite. Start hides the sprite,
 * and SetBtn enables it again once it has run. The sprite is enabled even when no entry or icon
 * model is found, in which case the previous sprite name stays.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TongXuanBtn : MonoBehaviour
    {
        public int m_tongxuanId;
        public UISprite m_btnSpr;
        private void Start()
        {
            m_btnSpr.enabled = false;
        }
        public void SetBtn(int heroId)
        {
            TongXuan tongxuan = TongXuanManager.Instance.GetTongXuan(heroId, m_tongxuanId);
            if (tongxuan != null)
            {
                DictTongxuanIcon.Model model = null;
                if (tongxuan.Level > 0)
                {
                    // The band is looked up for the next level, so level 4 uses the band holding
                    // level 5. Level 0 uses band 0 directly.
                    int levelSection = TongXuanManager.Instance.GetLevelSectionByLevel(tongxuan.Level + 1);
                    model = DictDataManager.Instance.dictTongxuanIcon.GetModel(tongxuan.Id, levelSection);
                }
                else
                {
                    model = DictDataManager.Instance.dictTongxuanIcon.GetModel(tongxuan.Id, 0);
                }
                if (model != null && m_btnSpr != null)
                {
                    m_btnSpr.spriteName = model.icon;
                    m_btnSpr.MakePixelPerfect();
                }    
            }
            m_btnSpr.enabled = true;
        }
    }
}
