/*
 * Gives default versions of the per-mode hooks the lineup screen calls, which each mode subclass
 * overrides as needed, plus the shared career filter SetNormalBattleShowHeroData.
 * m_BattleshowModel must be assigned before any hook that uses it runs. By default power is 0, the
 * team is the player's fuben team, no cell is built, ChangeTeamBase flags nothing and no hero
 * counts as left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CysaVel.UI
{
    public class UIBattleShowBase
    {
        public delegate void InitCallBack();

        public UIBattleShowHero m_BattleshowModel;
        public UIBattleShowBase()
         {}

        /// <summary>
        /// The callback runs synchronously; a null c throws.
        /// </summary>
        public virtual void BaseInit(InitCallBack c)
        {
            c();
        }

        public virtual Dictionary<int, int> BaseGetTeamInfo()
        {
            return UserManager.Instance.CurPlayer.Team.FubenTeam;
        }

        public virtual int BaseGetPower(int heroid)
        {
            int power=0;
            return power;
        }

        public virtual void BaseCreatHeroInfo(DictCareerEnum type)
        {
        }

        public virtual void BaseOnClickBattle()
        {}

        /// <summary>
        /// Appends to m_ShowHeros without clearing it, so callers create the list first; input
        /// order is kept.
        /// </summary>
        public void SetNormalBattleShowHeroData(DictCareerEnum type, List<int> heros)
        {
            // Career value 0 accepts every hero; any other value keeps only heroes whose model
            // careerId equals it.
            if (type == (DictCareerEnum)0)

            {
                foreach (var heroId in heros)

                {
                    m_BattleshowModel.m_ShowHeros.Add(heroId);

                }

            }

            else

            {
                foreach (var heroId in heros)

                {
                    DictHero.Model heroM = Hero.GetModel(heroId);
                    if (heroM.careerId == (int)type)
                    {
                        m_BattleshowModel.m_ShowHeros.Add(heroId);
                    }
                }
            }
        }

        public virtual void BaseCreatCell(int heroId, int count, bool isNeedAni = true)
        { }

        /// <summary>
        /// The default returns false for every pair of places.
        /// </summary>
        public virtual bool ChangeTeamBase(int i,int k)
        {
            return false;
        }

        public virtual bool IsHaveLeftHero()
        {
            return false;
        }
    }
}
