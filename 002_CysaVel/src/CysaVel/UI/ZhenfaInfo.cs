/*
 * Panel listing the player's ZhenFa entries with a shared point total. Init sets the titles and
 * point count, shows the reset button only while points are spent, and builds one toggle icon per
 * entry, selecting the first. Selecting an icon shows that entry's description and cost. It also
 * switches between the two-line and three-line layouts, whose AllZhenYans component then shows the
 * points. ReFreshData re-reads every icon and the active layout. Reset confirms a ruby cost, asks
 * the manager, and rebuilds on success; OnClickAdd toggles a source panel.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 阵法详细信息
/// </summary>
namespace CysaVel.UI
{
    public class ZhenfaInfo : MonoBehaviour
    {
        public UIScrollView m_Scrol;
        public UIGrid m_ZhenfaGrid;//阵法列表
        public UILabel m_zhenfaPointTitle;//阵法值title
        public UILabel m_ResetBtnTitle;//重置按钮title
        public UIButton m_ResetBtn;//重置按钮
        public UILabel m_ZhenfaPoint;//阵法值
        public GameObject m_TwoLine;//双属性3字阵眼
        public GameObject m_ThreeLine;//3属性4字阵眼
        public UILabel m_ZhenFaDes;//阵法描述
        public UILabel m_ZhenFaCostPoint;//每个阵法需要阵法值
        public UIWidget m_sourceWg;//属性来源解锁
        public GameObject m_bg;
        /// <summary>
        /// One icon per entry, in the order of CurPlayerZhenFas. ReFreshData relies on each icon
        /// still holding its entry's Id.
        /// </summary>
        private List<ZhenfaIcon> m_ZhenfaIcons = new List<ZhenfaIcon>();
        /// <summary>
        /// Layout component for the selected entry's type, set by OnZhenfaToggleChange. ReFreshData
        /// uses it, so a selection must have happened first.
        /// </summary>
        private AllZhenYans m_ZhenYansInfo;
        private ZhenFa m_CurZhenFa;
        /// <summary>
        /// True means the next OnClickAdd opens the source panel; the value flips on every click.
        /// </summary>
        private bool IsShowPropSource = true;

        #region 初始化
        public void Init()
        {
            m_zhenfaPointTitle.text = LanguageManager.Instance.GetText("title", "zhenFaPoint");
            m_ResetBtnTitle.text = LanguageManager.Instance.GetText("common", "reset");
            m_ZhenfaPoint.text = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.ZhenFaPoint).ToString();
            // The reset button is hidden while the total of points used across all entries is 0.
            m_ResetBtn.gameObject.SetActive(GetAllUseZhenfaPoint() > 0);
            CreatZhenfaIcon();
        }
        //创建阵法列表
        private void CreatZhenfaIcon()
        {
            UITools.CleanParentChlid(m_ZhenfaGrid.gameObject);
            m_ZhenfaIcons.Clear();
            foreach (ZhenFa zhenFa in ZhenFaManager.Instance.CurPlayerZhenFas.Values)
            {
                ZhenfaIcon zhenfaicon = UITools.CreatObj("UI/Pages/Title/ZhenfaIcon").GetComponent<ZhenfaIcon>();
                zhenfaicon.Init(zhenFa, gameObject.GetComponent<ZhenfaInfo>());
                UITools.AddChild(zhenfaicon.gameObject, m_ZhenfaGrid.gameObject);
                m_ZhenfaIcons.Add(zhenfaicon);
                // All icons share this panel's instance id as their toggle group, so selecting one
                // deselects the rest.
                zhenfaicon.m_Toggle.group = gameObject.GetInstanceID() ;
            }
            // The first icon is selected and its handler is called directly, so the description
            // and layout match it without waiting for a toggle event.
            m_ZhenfaIcons[0].m_Toggle.value = true;
            OnZhenfaToggleChange(m_ZhenfaIcons[0].m_Toggle);
            m_ZhenfaGrid.enabled = true;
            m_ZhenfaGrid.Reposition();
        }
        #endregion

        #region 刷新界面
        public void ReFreshData(List<int> nextId)
        {
            for (int i = 0; i < m_ZhenfaIcons.Count; i++)
            {
                // Each icon is re-initialised with the current entry fetched by Id from the
                // manager.
                m_ZhenfaIcons[i].Init(ZhenFaManager.Instance.CurPlayerZhenFas[m_ZhenfaIcons[i].m_ZhenFa.Id], null);
            }
            m_ZhenfaPoint.text = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.ZhenFaPoint).ToString();
            m_ResetBtn.gameObject.SetActive(GetAllUseZhenfaPoint() > 0);
            if (m_CurZhenFa != null)
                m_ZhenFaCostPoint.text = string.Format(LanguageManager.Instance.GetText("title", "zhenFaCostZhenFaPoint"), m_CurZhenFa.UseZhenFaPoint());
            m_ZhenYansInfo.RreshData(nextId);
        }
        #endregion

        #region 切换toggle
        public void OnZhenfaToggleChange(UIToggle to)
        {
            ZhenfaIcon changeIcon = to.GetComponent<ZhenfaIcon>();
            m_CurZhenFa = changeIcon.m_ZhenFa;
            m_ZhenFaDes.text = changeIcon.m_ZhenFa.Desc;
            // Cost is shown only for unlocked entries; locked ones leave the line blank.
            if (changeIcon.m_ZhenFa.IsUnlock())
                m_ZhenFaCostPoint.text = string.Format(LanguageManager.Instance.GetText("title", "zhenFaCostZhenFaPoint"), changeIcon.m_ZhenFa.UseZhenFaPoint());
            else
                m_ZhenFaCostPoint.text = string.Empty;
            if (changeIcon != null)
            {
                // Types other than Two and Three keep the previous layout and AllZhenYans.
                switch (changeIcon.m_ZhenFa.Type)
                {
                    case ZhenFaEnum.Two:
                        m_TwoLine.gameObject.SetActive(true);
                        m_ThreeLine.gameObject.SetActive(false);
                        m_ZhenYansInfo = m_TwoLine.GetComponent<AllZhenYans>();
                        break;
                    case ZhenFaEnum.Three:
                        m_TwoLine.gameObject.SetActive(false);
                        m_ThreeLine.gameObject.SetActive(true);
                        m_ZhenYansInfo = m_ThreeLine.GetComponent<AllZhenYans>();
                        break;
                }
                if(m_ZhenYansInfo!=null)
                m_ZhenYansInfo.Init(changeIcon.m_ZhenFa.StarZhenYanId);
            }
        }
        #endregion

        #region 获取已使用的阵法值
        private int GetAllUseZhenfaPoint()
        {
            int ZhenfaPoint = 0;
            foreach (ZhenFa zhenFa in ZhenFaManager.Instance.CurPlayerZhenFas.Values)
            {
                // Sums UseZhenFaPoint over every entry; for example, 3, 0 and 5 give 8.
                ZhenfaPoint = ZhenfaPoint + zhenFa.UseZhenFaPoint();
            }
            return ZhenfaPoint;
        }
        #endregion

        #region 重置按钮相关
        //点击重置按钮
        public void OnResetZhenfa()
        {
            string title = LanguageManager.Instance.GetText("title","resetTitle");
            ShowEconomyEnum ecType = ShowEconomyEnum.Ruby;
            string number = ZhenFa.GetResetCostRuby().ToString();
            // The spent total is padded with spaces. The return parameter is multiplied by 100 and
            // given a percent sign, so 0.8 shows "80%".
            string decs = string.Format(LanguageManager.Instance.GetText("title","resetdecs"),  " "+GetAllUseZhenfaPoint()+" " ,  (ZhenFa.GetResetGetCostParam()*100)+"%");
            BoxManager.intance.CreatNeedEcomTwoBtnBox(title, ecType, number, decs, ToDoReset);
        }
        //重置确认
        private void ToDoReset(bool isYes)
        {
            if (isYes)
            {
                // The ruby balance is checked again on confirmation. The reset request is sent
                // only when the balance is at least the reset cost; otherwise a message box is
                // shown.
                if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= ZhenFa.GetResetCostRuby())
                {
                    ZhenFaManager.Instance.ResetZhenFa(ResetCallBack);
                }
                else
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common","noRuby"));
            }
        }
        //重置回调
        private void ResetCallBack(int errorCode, System.Object extraObj, System.Object customObj)
        {
            // Only error code 0 rebuilds the panel through Init, which reloads the points and
            // icons.
            if (errorCode == 0)
                Init();
        }
        #endregion

        #region 点击＋号显示玩法拓展
        public void OnClickAdd()
        {
            if (IsShowPropSource)
            {
                // The source panel is opened for the item matching the point currency, then placed
                // under m_sourceWg at that widget's depth.
                int propId = PlayerEconomy.EconomyidToPropid(EconomyEnum.ZhenFaPoint);
                GameObject obj = UITools.CreatObj("UI/Pages/Title/UIPropSource");
                if (obj != null && obj.GetComponent<UIPropSource>() != null)
                {
                    UIPropSource sPage = obj.GetComponent<UIPropSource>();
                    if (sPage != null)
                    {
                        sPage.Init(propId);
                    }
                }
                UITools.AddChildSafe(obj, m_sourceWg.gameObject);
                UITools.SetDepth(obj, m_sourceWg.depth);

            }
            else
            {
                // A second click removes the source panel by clearing m_sourceWg's children.
                UITools.CleanParentChlid(m_sourceWg.gameObject);
            }
            // The background follows the panel's visibility, and then the flag flips for the next
            // click.
            m_bg.SetActive(IsShowPropSource);
            IsShowPropSource = !IsShowPropSource;
        }
        #endregion
    }
}
