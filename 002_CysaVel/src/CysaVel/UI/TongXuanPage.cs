/*
 * Lists one hero's TongXuan buttons, the total attribute panel and the reset countdown, and sends
 * button clicks to the right detail page. Init stores the hero id and requests that hero's data;
 * the buttons, the countdown and the attributes are filled only after a successful reply. Update
 * keeps the countdown label current every frame. Refresh is called by TongXuanLevelUpPage after a
 * successful level request, and also after a reset done here.
 */
using UnityEngine;
using System.Collections.Generic;


namespace CysaVel.UI
{
    public class TongXuanPage : MonoBehaviour
    {
        public UILabel m_cdTimeLab;

        public GameObject m_cdTimeObj;
        public GameObject m_cdLabObj;

        public TongXuanAttribute m_tongXuanAtr;

        /// <summary>
        /// Buttons assigned in the scene; each receives the hero id in SetTongXuanBtn and carries
        /// its own m_tongxuanId, which is read on click.
        /// </summary>
        public List<TongXuanBtn> m_tongXuanBtnList = new List<TongXuanBtn>();

        int m_heroId = 0;
        int m_tongXuanId = 0;

        public void Init(int heroId)
        {
            m_heroId = heroId;
            TongXuanManager.Instance.TongXuanMain(heroId, RequestTongXuanMainCallBack, null);
        }

        void RequestTongXuanMainCallBack(int errorCode, object extraObj, object customObj)
        {
            if(errorCode == 0)
            {
                SetTongXuanBtn();
                SetResetCDTime();
                SetTongXuanAtr();
            }
        }

        void SetTongXuanBtn()
        {
            for (int i = 0; i < m_tongXuanBtnList.Count; ++i)
            {
                m_tongXuanBtnList[i].SetBtn(m_heroId);
            }
        }

        /// <summary>
        /// The countdown panel shows only when the manager reports that the hero can reset. The
        /// label is cleared and filled at once instead of waiting for the next Update.
        /// </summary>
        void SetResetCDTime()
        {
            m_cdTimeObj.SetActive(TongXuanManager.Instance.IsCanReset(m_heroId));
            m_cdTimeLab.text = string.Empty;
            UpdateCdTime();
        }

        void SetTongXuanAtr()
        {
            if(m_tongXuanAtr != null)
            {
                m_tongXuanAtr.SetTongXuanAtr(m_heroId);
            }
        }

        void Update()
        {
            UpdateCdTime();
        }

        /// <summary>
        /// A null shared info means no data has arrived yet, so the labels are left unchanged.
        /// While the cooldown runs, the label shows the remaining time; after it ends, the label
        /// shows a ready text and m_cdLabObj is hidden.
        /// </summary>
        void UpdateCdTime()
        {
            if (TongXuanManager.Instance.TongXuanInfo == null)
            {
                return;
            }
            if (TongXuanManager.Instance.TongXuanInfo.IsCdEnd() == false)
            {
                m_cdLabObj.SetActive(true);
                m_cdTimeLab.text = TongXuanManager.Instance.TongXuanInfo.GetResetCdTimeDesc();
            }
            else
            {
                m_cdLabObj.SetActive(false);
                m_cdTimeLab.text = LanguageManager.Instance.GetText("TongXuan", "canResect");
            }
        }

        public void Refresh()
        {
            SetResetCDTime();
            SetTongXuanBtn();
            SetTongXuanAtr();
        }

        /// <summary>
        /// The cost shown in the confirm box is the reset item's count from the shared info, or
        /// blank when no info is loaded. The box reports the answer through ResectCallBack.
        /// </summary>
        public void OnClickResetBtn()
        {
            string infoTitle = LanguageManager.Instance.GetText("TongXuan", "resetTitle");
            string resetNeedTitle = LanguageManager.Instance.GetText("TongXuan", "resetNeedTitle");
            string resetNeedCom = string.Empty;
            if(TongXuanManager.Instance.TongXuanInfo != null)
            {
                resetNeedCom = TongXuanManager.Instance.TongXuanInfo.ResetNeedItem.Num.ToString();
            }
            string resetDecs = LanguageManager.Instance.GetText("TongXuan", "resetDecs");
            BoxManager.intance.CreatNeedEcomTwoBtnBox(resetNeedTitle, ShowEconomyEnum.Ruby, resetNeedCom, resetDecs, ResectCallBack, infoTitle);
        }

        void ResectCallBack(bool isYes)
        {
            if (isYes == true)
            {
                TongXuanManager.Instance.TongXuanReset(m_heroId, TongXuanResetCallBack, m_heroId);
            }
        }

        /// <summary>
        /// A non-null extraObj is shown as a reward list before the page refreshes; any error code
        /// leaves the page untouched.
        /// </summary>
        void TongXuanResetCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (extraObj != null)
                {
                    BoxManager.intance.CreatGetRewardPage(extraObj as List<Reward>);
                }
                Refresh();
            }
        }

        /// <summary>
        /// Chooses the page by state. Level 0 and locked opens the info page with isMaxLevel=0,
        /// maximum level opens it with isMaxLevel=1, and anything else opens TongXuanLevelUpPage
        /// and registers this page for refresh. A click object without a TongXuanBtn leaves the id
        /// at 0.
        /// </summary>
        public void OnClickTongXuanBtn(GameObject obj)
        {
            m_tongXuanId = 0;
            TongXuanBtn tBtn = obj.GetComponent<TongXuanBtn>();
            if (tBtn != null)
            {
                m_tongXuanId = tBtn.m_tongxuanId;
            }
            TongXuan tongXuan = TongXuanManager.Instance.GetTongXuan(m_heroId, m_tongXuanId);
            if(tongXuan != null)
            {
                if (tongXuan.Level == 0 && tongXuan.IsUnlock() == false)
                {
                    TongXuanInfoPage tongXuanInfo = UIPageManager.Instance.OpenPage("TongXuan/TongXuanInfoPage", "heroid=" + m_heroId + "&tongXuanId=" + m_tongXuanId + "&isMaxLevel=" + 0) as TongXuanInfoPage;
                }
                else if (tongXuan.IsMaxLevel() == true)
                {
                    TongXuanInfoPage tongXuanInfo = UIPageManager.Instance.OpenPage("TongXuan/TongXuanInfoPage", "heroid=" + m_heroId + "&tongXuanId=" + m_tongXuanId + "&isMaxLevel=" + 1) as TongXuanInfoPage;
                }
                else
                {
                    TongXuanLevelUpPage tongXuanLevelUp = UIPageManager.Instance.OpenPage("TongXuan/TongXuanLevelUpPage", "heroid=" + m_heroId + "&tongXuanId=" + m_tongXuanId) as TongXuanLevelUpPage;
                    tongXuanLevelUp.SetTongXuanPage(this);
                }
            }
        }

        public void OnClickTongXuanState()
        {
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=tongXuan", true);
        }
    }
}
