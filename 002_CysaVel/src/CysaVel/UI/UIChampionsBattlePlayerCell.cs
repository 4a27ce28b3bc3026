/*
 * Displays one side of a champions battle: a main player's name, level, portrait and HP bar, plus
 * an optional teammate bubble with its own portrait and HP bar. Init stores a player in either the
 * main slot or the team slot, then redraws at once with full HP. Later ReFresh(false) calls redraw
 * both slots from the heroes' current HP. PlayWinEffect attaches a victory effect under a parent
 * object, and Release destroys it.
 */
using System;
using UnityEngine;
using Battle;
using Battle.Engine;

namespace CysaVel.UI
{
    public class UIChampionsBattlePlayerCell : MonoBehaviour
    {
        public GameObject m_WinEffectParentObj;
        public UIIconTexture m_MainHeroPic;//主人头像
        public UISlider m_MainHpSlider;
        public UILabel m_MainLv;
        public UILabel m_MainPlayerName;
        public UILabel m_MainHpLB;

        public GameObject m_MainBubGm;
        public UIIconTexture m_MainBubPic;
        public UISlider m_MainBubHp;

        GameObject m_WinEffectObj;

        EnginePlayer m_mainPlayer;
        EnginePlayer m_teamPlayer;

        public EnginePlayer MainPlayer
        {
            get
            {
                return m_mainPlayer;
            }
        }

        public EnginePlayer TeamPlayer
        {
            get
            {
                return m_teamPlayer;
            }
        }

        /// <summary>
        /// Only the slot chosen by isTeam is replaced and the other keeps its player, so two calls
        /// (main, then team) fill both. The redraw always passes true, so both slots show full HP
        /// at this point.
        /// </summary>
        public void Init(EnginePlayer p, bool isTeam, bool isFirst)
        {
            if (isTeam)
            {
                m_teamPlayer = p;
            }
            else
            {
                m_mainPlayer = p;
            }
            ReFresh(true);
        }

        /// <summary>
        /// Redraws each slot that has a player; with no team player the bubble group is hidden.
        /// With isFirst the hero's stored HP is ignored and max HP is used as current HP.
        /// </summary>
        public void ReFresh(bool isFirst)
        {
            if (m_mainPlayer != null)
            {
                m_MainPlayerName.text = m_mainPlayer.playerName;
                m_MainLv.text = m_mainPlayer.mainHero.level.ToString();

                double stageMaxHp = m_mainPlayer.mainHero.championsServerMaxHp;

                double stageHp = m_mainPlayer.mainHero.heroAttribtueManager.hp;

                // At battle start the bar reads full, e.g. 5000/5000, whatever the hero's
                // attribute HP is.
                if (isFirst)
                {
                    stageHp = stageMaxHp;
                }

                // Both values are truncated, not rounded: 1234.7 of 5000 shows as "1234/5000".
                m_MainHpLB.text = ((Int32)stageHp) + "/" + ((Int32)stageMaxHp);

                // Stays 0 when max HP is 0 or less, so there is no division by zero. Otherwise it
                // is clamped to 0..1, so 6000 of 5000 gives 1 and -50 of 5000 gives 0.
                float percent = 0;
                if (stageMaxHp > 0)
                {
                    percent = (float)stageHp / (float)stageMaxHp;
                }

                if (percent < 0)
                {
                    percent = 0;
                }

                if (percent > 1)
                {
                    percent = 1;
                }

                if (m_MainHpSlider != null)
                {
                    m_MainHpSlider.value = percent;
                    // The slider thumb is hidden only when the bar is exactly empty.
                    m_MainHpSlider.thumb.gameObject.SetActive(percent == 0 ? false : true);
                }

                string heroIconStr = UICommon.GetHeroIcon(m_mainPlayer.mainHero.heroId);
                m_MainHeroPic.SetTexture(heroIconStr, true);

                // The portrait is greyed at 0 HP or below and restored otherwise. Checking
                // GrayTexture.m_gray first skips calls that would not change the state, so the
                // portrait needs a GrayTexture component.
                if (stageHp <= 0)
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
            }
            if (m_teamPlayer!=null)
            {
                // Same steps as the main slot, without the name, level and HP text, applied to the
                // teammate bubble.
                m_MainBubGm.gameObject.SetActive(true);

                double stageHp = m_teamPlayer.mainHero.heroAttribtueManager.hp;
                double stageMaxHp = m_teamPlayer.mainHero.championsServerMaxHp;

                if (isFirst)
                {
                    stageHp = stageMaxHp;
                }

                float percent = 0;
                if (stageMaxHp > 0)
                {
                    percent = (float)stageHp / (float)stageMaxHp;
                }

                if (percent < 0)
                {
                    percent = 0;
                }

                if (percent > 1)
                {
                    percent = 1;
                }

                if (m_MainBubHp != null)
                {
                    m_MainBubHp.value = percent;
                    m_MainBubHp.thumb.gameObject.SetActive(percent == 0 ? false : true);
                }

                string heroIconStr = UICommon.GetHeroIcon(m_teamPlayer.mainHero.heroId);
                m_MainBubPic.SetTexture(heroIconStr, true);

                if (stageHp <= 0)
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

        public void PlayWinEffect()
        {
            this.m_WinEffectObj = UITools.CreatObj("Effect/UI/jiesuanjiemianshenglitexiao_fy");
            UITools.AddChildSafe(this.m_WinEffectObj, m_WinEffectParentObj);
        }

        /// <summary>
        /// Only the win effect object is destroyed; the stored players stay set.
        /// </summary>
        public void Release()
        {
            if (m_WinEffectObj != null)
                GameObject.Destroy(m_WinEffectObj);
        }
    }
}
