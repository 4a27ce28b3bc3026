/*
 * A confirm dialog for lowering an equipment's star level that shows the Ruby cost and localized
 * texts. If the player has enough Ruby, it asks EquipManager to do the star-down and closes when
 * the call succeeds.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipStarDownPage : UIPage
    {
        public UILabel m_CostNumLb;
        public UILabel m_CostDesLb;
        public UILabel m_DesLb;
        public UILabel m_TitleLb;
        public UILabel m_ConfirmBtnLb;
        public UILabel m_CancelBtnLb;
        public UISprite m_CostSp;

        private Equip m_Equip;

        /// <summary>
        /// Holds the equipment passed to Init, or the one returned by the last StarDownCallBack.
        /// </summary>
        public Equip ReturnEquip
        {
            get { return m_Equip; }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public void Init(Equip equip)
        {
            m_Equip = equip;
            m_CostNumLb.text = m_Equip.GetStarDownCostRuby().ToString();
            m_CostDesLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarDownCostMaterial") +
            LanguageManager.Instance.GetText("symbol", ":");
            // The cost row is centred as description, icon, then number. With widths 100, 40 and
            // 60 the total is 200, so the description starts at x -100, the icon at 0 and the
            // number at 40.
            m_CostDesLb.transform.localPosition = new Vector3(-(m_CostDesLb.width + m_CostNumLb.width +
                m_CostSp.width) / 2, m_CostDesLb.transform.localPosition.y, 0);
            m_CostSp.transform.localPosition = new Vector3(m_CostDesLb.transform.localPosition.x
                + m_CostDesLb.width, m_CostSp.transform.localPosition.y, 0);
            m_CostNumLb.transform.localPosition = new Vector3(m_CostSp.transform.localPosition.x
                + m_CostSp.width, m_CostNumLb.transform.localPosition.y, 0);
            m_DesLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarDownReturnGoods");
            m_TitleLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarDown");
            m_ConfirmBtnLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            m_CancelBtnLb.text = LanguageManager.Instance.GetText("common", "cancelSpace");
        }

        public void OnClickClose()
        {
            this.Close();
        }

        public void OnClickConfirmBtn()
        {
            // The cost is compared with the player's current Ruby; if it is higher, only a message
            // is shown and no request is sent.
            if (m_Equip.GetStarDownCostRuby() <= UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
            {
                EquipManager.Instance.StarDown(m_Equip, StarDownCallBack, null);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText
                    ("zhenRong", "unRuby"));
            }
        }

        public void OnClickCancelBtn()
        {
            this.Close();
        }

        #region 神器 监听

        public void StarDownCallBack(int errorCode, Equip partUnit, object extraObj, object transObj)
        {
            // The returned equipment is stored whatever the error code, but the page closes only
            // when errorCode is 0.
            m_Equip = partUnit;
            if (errorCode == 0)
            {
                this.Close();
            }
        }

        #endregion 神器 监听
    }
}
