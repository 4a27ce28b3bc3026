/*
 * OpenUIQieCuoBattlePlayerInfo asks QieCuoDataManager for the current QiecuoInfo. On success the
 * callback opens this page and calls Init. DoOpen unregisters the data manager's own down timer,
 * and Init starts a one-second timer that redraws the countdown from DownTime. When DownTime runs
 * out, the page removes the timer and refuses automatically. Accept and Refuse both close the page
 * and send the answer with FromPlayerId; DoClose and OnDestroy remove the timer.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

/// <summary>
/// 切磋时显示玩家信息界面
/// </summary>

namespace CysaVel.UI
{
    public class UIQieCuoBattlePlayerInfo : UIPage
    {
        public UIGrid m_PlayerGrid;
        public UILabel m_DownTimeLb;
        public UILabel m_acceptLb;
        public UILabel m_refuseLb;
        QiecuoInfo m_info;
        /// <summary>
        /// 0 means no timer is running; ClearTImerid removes the timer and resets this to 0.
        /// </summary>
        int Timerid;
        protected override void DoOpen()
        {
            base.DoOpen();
            QieCuoDataManager.Instance.UnRegisterDonwTimer();
        }
        private void Init(QiecuoInfo info)
        {
            m_info = info;
            m_acceptLb.text = LanguageManager.Instance.GetText("Qiecuo", "accept");
            m_refuseLb.text = LanguageManager.Instance.GetText("Qiecuo", "refuse");
            // DownTime is divided by 1000 and formatted as minutes with ":", so 75000 gives 75
            // before formatting.
            m_DownTimeLb.text = UICommon.DivisionTimeDescFormat_Minute((int)(QieCuoDataManager.Instance.DownTime / 1000L), ":");
            //判断是否注册时间   防止重复注册
            if (Timerid == 0)
            {
                Timerid = TimerFactory.GetInstance().CreateAndStart(1000, RefreshTime);
            }
            CreatCell();
        }
        void RefreshTime(string s)
        {
            // A null m_info or a DownTime of 0 or less hides the label and triggers the automatic
            // refusal.
            if (m_info != null && QieCuoDataManager.Instance.DownTime > 0)
            {
                m_DownTimeLb.gameObject.SetActive(true);
                m_DownTimeLb.text = UICommon.DivisionTimeDescFormat_Minute((int)(QieCuoDataManager.Instance.DownTime / 1000), ":");
            }
            else
            {
                m_DownTimeLb.gameObject.SetActive(false);
                DownTimeCallBack();
            }
        }
        /// <summary>
        /// 倒计时回调
        /// </summary>
        public void DownTimeCallBack()
        {
            //回调自动拒绝
            ClearTImerid();
            // The timer is cleared first so later ticks cannot repeat the refusal; Refuse then
            // closes the page and sends false.
            Refuse();
        }
        /// <summary>
        /// 创建Cell
        /// </summary>
        void CreatCell()
        {
            UITools.CleanParentChlid(m_PlayerGrid.gameObject);
            // Builds exactly two cells, casting indexes 0 and 1 to QiecuoInfo.PlayerInfo, after
            // clearing old children so reopening does not duplicate them.
            for (int i = 0; i < 2; i++)
            {
                UIQieCuoBattlePlayerInfoCell cell = UITools.CreatObj("UI/Pages/QieCuo/UIQieCuoBattlePlayerInfoCell").GetComponent<UIQieCuoBattlePlayerInfoCell>();
                cell.Init((QiecuoInfo.PlayerInfo)i, m_info);
                UITools.AddChild(cell.gameObject, m_PlayerGrid.gameObject);
            }
            m_PlayerGrid.enabled = true;
            m_PlayerGrid.Reposition();
        }
        public static void OpenUIQieCuoBattlePlayerInfo()
        {
            QieCuoDataManager.Instance.GetQieCuoInfo(OpenUIQieCuoBattlePlayerInfoCallBack);
        }
        static void OpenUIQieCuoBattlePlayerInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIQieCuoBattlePlayerInfo page = UIPageManager.Instance.OpenPage("QieCuo/UIQieCuoBattlePlayerInfo") as UIQieCuoBattlePlayerInfo;
                QiecuoInfo info = extraObj as QiecuoInfo;
                // With null info, Init is skipped, so the page stays open with no timer and no
                // cells.
                if (info != null)
                {
                    page.Init(info);
                }
                else
                {
                    LogFact.Inst().LogError("服务器兄弟  SCGetQiecuoInfo 这个传来的数据是不是有问题呀");
                }

            }
        }
        public void Refuse()
        {
            // Close runs DoClose, which removes the timer before the answer is sent; m_info must
            // have been set by Init.
            Close();
            QieCuoDataManager.Instance.AcceptQieCuo(false, m_info.FromPlayerId, null);
        }
        public void Accept()
        {
            Close();
            QieCuoDataManager.Instance.AcceptQieCuo(true, m_info.FromPlayerId, null);
        }
        private void ClearTImerid()
        {
            if (Timerid != 0)
            {
                TimerFactory.GetInstance().Remove(Timerid);
                Timerid = 0;
            }
        }
        void OnDestroy()
        {
            ClearTImerid();
        }
        public override void DoClose()
        {
            base.DoClose();
            ClearTImerid();
        }

    }   
}
