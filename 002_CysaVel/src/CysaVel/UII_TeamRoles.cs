/*
 * Controls one team-switch portrait. Clicking sends an exchange-team event, and StarTime(true)
 * starts a 30-second cooldown during which the collider is off, a label counts whole seconds and a
 * mask drains. Update also shows an arrow guide in copy 10104 when more than one attacker was
 * fielded, the main hero has lost HP, the copy is not passed yet, and the First_Change_Team
 * preference is still 0. SetGuideFlag sets that preference to 1, which ends the guide.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class UII_TeamRoles : MonoBehaviour
    {
        public UISlider m_HpSlider;
        public UISlider m_MpSlider;
        public UITexture m_HeroPic;
        public LeaderRoleCtrl m_ctrl;
        public UILabel m_Cooltime;
        private bool isGo = false;
        public UIWidget m_guideAni;
        private GameObject m_guideObj;
        public UISprite m_HeroMask;
        /// <summary>
        /// Cooldown seconds remaining; StarTime and the end of the countdown both reset it to 30.
        /// </summary>
        float time = 30;

        public void OnClickChanegTeam()
        {
            Battle_SceneToLogic_ExchangeTeam sendData = new Battle_SceneToLogic_ExchangeTeam();
            SceneEventManager.SendEvent(sendData);
        }

        /// <summary>
        /// Both branches reset time and disable the collider. Only the end of a countdown in Update
        /// turns the collider back on, so after StarTime(false) the portrait stays unclickable
        /// until a later cooldown finishes.
        /// </summary>
        public void StarTime(bool isShowTime)
        {
            if (isShowTime == true)
            {
                isGo = true;
                time = 30;
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                isGo = false;
                time = 30;
                m_Cooltime.gameObject.SetActive(false);
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }

        void Update()
        {
            // 副本一号英雄跳血条提醒
            if(SceneManager.Instance.m_battleEngine != null || SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben || SceneManager.Instance.battleType == DictBattleTypeEnum.BreakThrough || SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
            {
                int currentHp = (int)SceneManager.Instance.m_battleEngine.mainPlayerHero.heroAttribtueManager.hp;
                int maxHp = (int)SceneManager.Instance.m_battleEngine.mainPlayerHero.heroAttribtueManager.maxHp.value;
                int copyId = FubenManager.Instance.CurFightCopyId;
                // 判断上阵阵容是不是两个英雄以上
                List<Battle.Engine.EnginePlayer> mEnginePlayerList = SceneManager.Instance.m_battleEngine.roomData.init_attackers;
                 // Guide logic applies only in copy 10104 with more than one initial attacker.
                 if (copyId == 10104 && mEnginePlayerList.Count > 1)
                {
                    int firstChangeFlag = PlayerPrefs.GetInt("First_Change_Team", 0);       // 1:表示用过了，0:表示没有用过
                    if (currentHp < maxHp)          //副本中掉血
                    {
                        FubenChapter fubenInfo = FubenManager.Instance.GetFubenChapter(10105);
                        bool isPass = FubenManager.Instance.IsCopyPass(10104);
                        if (isPass)
                        {
                            // Once the copy is passed the guide is hidden but kept, so
                            // ShowTaskGuide can reuse it.
                            if(m_guideObj !=null)
                                m_guideObj.SetActive(false);
                        }
                        else
                        {
                            if (firstChangeFlag == 0)
                            {
                                ShowTaskGuide();
                            }
                        }
                    }
                    else           //满血了关闭引导
                    {
                        // At full HP the guide is destroyed; ShowTaskGuide then sees the destroyed
                        // object as null and builds a new one.
                        if (m_guideObj != null)
                            GameObject.Destroy(m_guideObj);
                    }
                }
            }

            if (isGo == true)
            {
                time -= Time.deltaTime;
                if (time >= 0)
                {
                    m_Cooltime.gameObject.SetActive(true);
                    m_HeroMask.gameObject.SetActive(true);
                    // Removes 1/30 of the fill per second, so the fill drops by about 1 over the
                    // full cooldown, for example by 0.5 after 15 seconds.
                    m_HeroMask.fillAmount -= (1f / 30) * Time.deltaTime;
                    // The cast truncates, so 29.7 seconds left shows 29 and the last second shows
                    // 0.
                    m_Cooltime.text = string.Format("{0}", ((int)time));
                }
                else
                {
                    // Once time goes negative, the label and mask hide, the collider returns and
                    // the timer stops.
                    m_Cooltime.gameObject.SetActive(false);
                    m_HeroMask.gameObject.SetActive(false);
                    gameObject.GetComponent<BoxCollider>().enabled = true;
                    time = 30;
                    isGo = false;
                }
            }
        }

        /// <summary>
        /// 设置是否显示过引导（本地标记）
        /// </summary>
        public void SetGuideFlag()
        {
            // Update reads this key, so once it is 1 the guide no longer appears for lost HP; a
            // guide already on screen stays until Update hides or destroys it.
            PlayerPrefs.SetInt("First_Change_Team", 1);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 箭头引导自动提示
        /// </summary>
        public void ShowTaskGuide()
        {
            // Created once and then reused; later calls only reactivate it.
            if (m_guideObj == null)
            {
                m_guideObj = UITools.CreatObj("UI/Pages/Home/Task/TaskGuide");
                UITools.AddChildSafeAutoDepth(m_guideObj, m_guideAni);
            }
            m_guideObj.SetActive(true);
        }
    }
}
