/*
 * Shows the revive prompt once team heroes have died. Init sets the texts and shows one button set
 * or the other depending on whether the whole team died. It then starts a countdown whose length
 * comes from world-boss config entry 17. When the countdown expires, Update closes an open reborn
 * notice box. It then either revives through callback code 2 or switches captain. The cover page
 * overrides track that notice box.
 */
using System;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class WordBossRebornPage : UIPage
    {
        public UILabel m_Title;
        public UILabel m_DECS;
        public GameObject m_oneBtn;
        public UILabel m_OneBtnLb;
        public UILabel m_TimeLb;
        public UILabel m_twobtnlb;
        public GameObject m_twobtn;
        public UITable m_grid;

        /// <summary>
        /// Seconds left before the automatic choice; Update lowers it while m_Start is true.
        /// </summary>
        float m_CoolTime;
        bool m_Start;

        /// <summary>
        /// The notice box covering this page, tracked by name so that expiry can close it.
        /// </summary>
        private UIPage m_coverPage;

        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public void Init(bool isAllDie)
        {
            m_Title.text = LanguageManager.Instance.GetText("battle","title");
            m_DECS.text = string.Format(LanguageManager.Instance.GetText("battle","reborn_desc"),string.Empty);
            m_OneBtnLb.text = LanguageManager.Instance.GetText("battle","reborn_0");
            m_twobtnlb.text = LanguageManager .Instance.GetText("battle","changHero");
            // Visibility follows MMOTeamDieManager.IsAllDie: the one-button set when the whole
            // team died, the two-button set otherwise.
            m_twobtn.gameObject.SetActive(!MMOTeamDieManager.Instance.IsAllDie);
            m_oneBtn.gameObject.SetActive(MMOTeamDieManager.Instance.IsAllDie);
            m_grid.enabled = true;
            m_grid.Reposition();

            // Countdown length comes from entry 17 of the world-boss config.
            m_CoolTime = Convert.ToInt(DictDataManager.Instance.dictWorldBossConfig.Dict[17].nameValue);
            RefreshTime();
            m_Start = true;
        }

        void Update()
        {
            if (m_Start == true)
            {
                m_CoolTime -= Time.deltaTime;
                if (m_CoolTime > 0)
                {
                    RefreshTime();
                }
                else
                {
                    if(m_coverPage != null)
                    {
                        m_coverPage.Close();
                    }

                    m_Start = false;


                    // IsAllDie is read again at expiry, so the outcome follows the state at that
                    // moment rather than at Init.
                    if (MMOTeamDieManager.Instance.IsAllDie == true)
                    {
                        SaveReborn();
                    }
                    else
                    {
                        NextHeroReborn();
                    }
                }
            }
        }

        void RefreshTime()
        {
            if (MMOTeamDieManager.Instance.IsAllDie == true)
            {
                // Seconds are truncated, so 7.9 shows as 7.
                m_TimeLb.text = string.Format(LanguageManager.Instance.GetText("battle","reborn_time"),(int)m_CoolTime);
            }
            else
            {
                m_TimeLb.text = string.Format(LanguageManager.Instance.GetText("battle","reborn_time1"),(int)m_CoolTime);
            } 
        }

        public void OnClickRubyReborn()
        {
            // A manual revive sends code 1, while the timeout path in SaveReborn sends 2.
            MMOTeamDieManager.Instance.OnRebornCallBack(1);
        }
        
        void SaveReborn()
        {
            MMOTeamDieManager.Instance.OnRebornCallBack(2);
            ClosePagesRetainBottom();
        }

        public void NextHeroReborn()
        {
            // Pages are closed right after the request without waiting for its result;
            // ChangeCallBack closes them again when errorCode is 0.
            UserManager.Instance.ChangeMMOCaptainId(ChangeCallBack);
            ClosePagesRetainBottom();
        }

        private void ChangeCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ClosePagesRetainBottom();
            }
        }
        
        public void TwoOpen(bool isopen)
        {
            m_scales[0].gameObject.SetActive(isopen);
        }
        
        
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
            // Only a cover named "UIBox/RebornNoticeBox" is tracked; other covers are ignored.
            if(coverPage.name == "UIBox/RebornNoticeBox")
            {
                m_coverPage = coverPage;
            }
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if( coverPage.name == "UIBox/RebornNoticeBox")
            {
                m_coverPage = null;
            }
        }
    }
    
    
}
