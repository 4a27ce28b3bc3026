/*
 * A lightweight player record used for lists and previews. It is filled either from a server
 * PlayerSimpleInfo or, for the local player, from UserManager.CurPlayer. InitData relies on
 * User.InitData for the shared fields and then adds the captain id, fight power and team status.
 * GenrateList builds one object per entry, in input order.
 */
using CysaVel.PB;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    public class PreviewPlayerSimple : User
    {
        protected int m_captainHeroId;
        //队长HeroId
        public int CaptainHeroId
        {
            get
            {
                return m_captainHeroId;
            }
        }

        protected int m_teamStatus;
        //玩家组队状态
        public int TeamStatus
        {
            get
            {
                return m_teamStatus;
            }
        }

        protected int m_fightPower;
        //玩家简略战力 根据主角色战力判断
        public int FightPower
        {
            get
            {
                return m_fightPower;
            }
        }

        /// <summary>
        /// Calls the base overload first; that overload also builds m_heroDict through HeroManager.
        /// </summary>
        public void InitData(PlayerSimpleInfo simpleInfo)
        {
            base.InitData(simpleInfo);
            m_captainHeroId = simpleInfo.captainHeroId;
            m_fightPower = simpleInfo.fightPower;
            m_teamStatus = simpleInfo.teamStatus;
        }

        //自己没有简版数据，拼写简版数据
        public void InitDataOfCurUser()
        {
            Player curPlayer = UserManager.Instance.CurPlayer;
            m_uid = curPlayer.Uid;
            m_name = curPlayer.Name;
            m_level = curPlayer.Level;
            m_vipLevel = curPlayer.VipLevel;
            m_heroDict = curPlayer.Heros;
            m_captainHeroId = curPlayer.FuebnCaptainHeroId;
            m_fightPower = curPlayer.SumFightPower;
        }

        /// <summary>
        /// An empty list gives an empty result. Each entry produces a new object, so the output
        /// count and order match infos.
        /// </summary>
        public static List<PreviewPlayerSimple> GenrateList(List<PlayerSimpleInfo> infos)
        {
            List<PreviewPlayerSimple> list = new List<PreviewPlayerSimple>();
            for (int i = 0; i < infos.Count; i++)
            {
                PreviewPlayerSimple player = new PreviewPlayerSimple();
                player.InitData(infos[i]);
                list.Add(player);
            }
            return list;
        }
    }
}
