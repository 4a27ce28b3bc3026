/*
 * Shows one player's state in an arena battle cell: the main hero's name, HP and MP numbers and
 * bars, anger fill, level and icon, plus a smaller bubble for another hero. Init binds the cell to
 * an EnginePlayer and redraws it. After that, skill export and skill start events redraw the cell
 * whenever one of that player's heroes is involved. Events are registered only when Init is called
 * with isFirst true, and they are unregistered in OnDestroy.
 */
using Battle.Engine;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIArenaBattlePlayerCell : MonoBehaviour
    {
        public UIIconTexture m_MainHeroPic;
        public UISlider m_MainHpSlider;
        public UISlider m_MainMpSlider;
        public UILabel m_MainLv;
        public UISprite m_AngleSp;
        public UILabel m_MainPlayerName;
        public UILabel m_MainHpLB;
        public UILabel m_MainMpLB;

        public GameObject m_MainBubGm;
        public UIIconTexture m_MainBubPic;
        public UISlider m_MainBubHp;
        public UISlider m_MainBubMp;

        private EnginePlayer m_Player;
        /// <summary>
        /// True for a team cell, which skips the name, the number labels and the anger fill.
        /// </summary>
        private bool m_IsTeam;
        public void Init(EnginePlayer p, bool isTeam, bool isFirst)
        {
            m_Player = p;
            m_IsTeam = isTeam;
            // Later Init calls pass false, so rebinding the cell does not add a second
            // subscription.
            if (isFirst)
            {
                SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_SkillExport, SkillExportCallBack);
                SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_StartSkill, StartSkillCallBack);
            }           
            ReFresh();
        }

        /// <summary>
        /// Redraws when any cast's HP or MP exports target a hero of this player. A null list is
        /// ignored.
        /// </summary>
        private void SkillExportCallBack(SceneEvent evt)
        {
            SceneEvent_Battle_LogicToScene_SkillExport e = evt as SceneEvent_Battle_LogicToScene_SkillExport;
            var sd = e.battleOneCastDatas;
            if (sd == null)
            {
                return;
            }
            // Declared outside the loop, so after the first match ReFresh runs again for each
            // later cast in the same event.
            bool isShow = false;
            foreach (var oneSkillData in sd)
            {
                foreach (var hp in oneSkillData.Exports.hps)
                {
                    foreach (var hero in m_Player.heros)
                    {
                        if (hero.guid == hp.targetHeroGUID)
                        {
                            isShow = true;
                        }
                    }
                }
                foreach (var mp in oneSkillData.Exports.mps)
                {
                    foreach (var hero in m_Player.heros)
                    {
                        if (hero.guid == mp.targetHeroGUID)
                        {
                            isShow = true;
                        }
                    }
                }
                if (isShow)
                {
                    ReFresh();
                }
            }
        }

        private void StartSkillCallBack(SceneEvent evt)
        {
            SceneEvent_Battle_LogicToScene_StartSkill start = evt as SceneEvent_Battle_LogicToScene_StartSkill;
            // Runs ReFresh once for each matching hero.
            foreach (var hero in m_Player.heros)
            {
                if (start.heroGUID == hero.guid)
                {
                    ReFresh();
                }
            }
        }

        private void ReFresh()
        {
            if (!m_IsTeam)
            {
                m_MainPlayerName.text = m_Player.playerName;
                // Values are truncated to whole numbers: hp 350.7 with a max of 1000 shows
                // "350/1000".
                m_MainHpLB.text = ((int)m_Player.mainHero.heroAttribtueManager.hp) + "/" +
                                  ((int)m_Player.mainHero.heroAttribtueManager.maxHp.value).ToString();
                m_MainMpLB.text = ((int)m_Player.mainHero.heroAttribtueManager.mp) + "/" +
                                  ((int)m_Player.mainHero.heroAttribtueManager.maxMp.value).ToString();
                m_AngleSp.fillAmount =
                    (float)(m_Player.mainHero.heroAttribtueManager.anger / m_Player.mainHero.heroAttribtueManager.maxAnger);
            }
            m_MainHpSlider.value = (float)m_Player.mainHero.heroAttribtueManager.hp / (float)m_Player.mainHero.heroAttribtueManager.maxHp.value;
            m_MainMpSlider.value = (float)m_Player.mainHero.heroAttribtueManager.mp / (float)m_Player.mainHero.heroAttribtueManager.maxMp.value;
            // The thumb is hidden on an empty bar.
            m_MainHpSlider.thumb.gameObject.SetActive(m_MainHpSlider.value != 0);
            m_MainMpSlider.thumb.gameObject.SetActive(m_MainMpSlider.value != 0);
            m_MainLv.text = m_Player.mainHero.level.ToString();
            string modelCofig = UICommon.GetHeroIcon(m_Player.mainHero.heroId);
            m_MainHeroPic.SetTexture(modelCofig, true);
            // The gray state is changed only when it differs from GrayTexture.m_gray, so an icon
            // already in the right state is left alone. The icon needs a GrayTexture component.
            if (m_Player.mainHero.heroAttribtueManager.hp <= 0)
            {
                if (!m_MainHeroPic.GetComponent<GrayTexture>().m_gray)
                {
                    UITools.GrayObj(m_MainHeroPic.gameObject, true);
                }
            }
            else
            {
                if (m_MainHeroPic.GetComponent<GrayTexture>().m_gray)
                {
                    UITools.GrayObj(m_MainHeroPic.gameObject, false);
                }
            }


            // The bubble is shown only for players with more than one hero and uses
            // arrayMember[0]. Its bars use the same ratios, thumb rule and gray rule as the main
            // hero.
            if (m_Player.heros.Count > 1)
            {

                m_MainBubGm.gameObject.SetActive(true);
                EngineHero fightHero = m_Player.arrayMember[0];

                string picName = UICommon.GetHeroIcon(fightHero.heroId);
                m_MainBubPic.SetTexture(picName, true);
                m_MainBubHp.value =
                    (float)
                        ((float)fightHero.heroAttribtueManager.hp / (float)fightHero.heroAttribtueManager.maxHp.value);
                m_MainBubMp.value =
                    (float)
                        ((float)fightHero.heroAttribtueManager.mp / (float)fightHero.heroAttribtueManager.maxMp.value);
                m_MainBubHp.thumb.gameObject.SetActive(m_MainBubHp.value != 0);
                m_MainBubMp.thumb.gameObject.SetActive(m_MainBubMp.value != 0);

                if (fightHero.heroAttribtueManager.hp <= 0)
                {
                    if (!m_MainBubPic.GetComponent<GrayTexture>().m_gray)
                    {
                        UITools.GrayObj(m_MainBubPic.gameObject, true);
                    }
                }
                else
                {
                    if (m_MainBubPic.GetComponent<GrayTexture>().m_gray)
                    {
                        UITools.GrayObj(m_MainBubPic.gameObject, false);
                    }
                }
            }
            else
            {
                m_MainBubGm.gameObject.SetActive(false);
            }
        }

        void OnDestroy()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_SkillExport, SkillExportCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_StartSkill, StartSkillCallBack);
        }
    }
}
