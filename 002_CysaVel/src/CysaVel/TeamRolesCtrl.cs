/*
 * Shows the benched attacker in a two-player team battle. The panel is filled with whichever
 * initial attacker is not the current one, and it is filled again each time the engine raises an
 * exchange-team event. On a Request exchange the view's timer is started with true; otherwise it
 * is started with false. Open registers the event and must come first, and Close unregisters it.
 */
using System;
using Battle;
using Battle.Engine;
using UnityEngine;

namespace CysaVel
{
    public class TeamRolesCtrl : UIBaseCtrl
    {
        private UII_TeamRoles uiiComp;
        private EnginePlayer m_Team;
        private EngineHero m_Hero;

        public TeamRolesCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        public override void Open()
        {
            uiiComp = rootGo.GetComponentInChildren<UII_TeamRoles>();

            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, ChangeTeam);
            Init();
        }

        private void Init()
        {
            uiiComp.m_Cooltime.gameObject.SetActive(false);

            // With only one attacker there is nobody to swap with, so the panel is hidden.
            if (SceneManager.Instance.m_battleEngine.roomData.init_attackers.Count > 1)
            {
                uiiComp.gameObject.SetActive(true);
                // Picks the other of the first two attackers: a current index of 0 shows entry 1,
                // and any other current index shows entry 0.
                int index = SceneManager.Instance.m_battleEngine.roomData.currrentAttackerIndex ==
                            0
                                ? 1
                                : 0;
                m_Team = SceneManager.Instance.m_battleEngine.roomData.init_attackers[index];
                InitTeamInfo();
            }
            else
            {
                uiiComp.gameObject.SetActive(false);
            }
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, ChangeTeam);
        }

        private void InitTeamInfo()
        {
            if (m_Team == null)
            {
                return;
            }
            // If several heroes are MAIN, the last one wins; if none is, m_Hero keeps its earlier
            // value.
            foreach (var hero in m_Team.heros)
            {
                if (hero.aiClass == AIClass.MAIN)
                {
                    m_Hero = hero;
                }
            }
            string picName = CysaVel.UI.UICommon.GetHeroIcon(m_Hero.heroId);
            uiiComp.m_HeroPic.GetComponent<UIIconTexture>().SetTexture(picName,true);
            // The icon is grayed when hp is zero or below.
            uiiComp.m_HeroPic.GetComponent<GrayTexture>().SetGray(m_Hero.heroAttribtueManager.hp <= 0);
            uiiComp.m_HpSlider.value = (float)m_Hero.heroAttribtueManager.hp / (float)m_Hero.heroAttribtueManager.maxHp.value;
            uiiComp.m_MpSlider.value = (float)m_Hero.heroAttribtueManager.mp / (float)m_Hero.heroAttribtueManager.maxMp.value;

        }

       
        private void ChangeTeam(SceneEvent sceneEvent)
        {
            // Init runs before the timer is set, so the panel already shows the newly benched
            // player.
            Init();
            SceneEvent_Battle_LogicToScene_ExchangeTeam e = sceneEvent as SceneEvent_Battle_LogicToScene_ExchangeTeam;
            if (e.exchangeType == ExchangeTeamType.Request)
            {
                uiiComp.StarTime(true);
                uiiComp.SetGuideFlag();
            }
            else
            {
                uiiComp.StarTime(false);
            }
        }

     
    }
}
