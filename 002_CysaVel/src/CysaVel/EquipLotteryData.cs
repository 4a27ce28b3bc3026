/*
 * Holds the client-side state of the equipment lottery from a server query and decides which
 * payment a single draw uses. InitData must run before SetPossibleRewardInfo, because InitData
 * creates the reward lists that the other method appends to. The server's relative wait
 * needTimeFree is turned into an absolute time by adding the current server time when the query is
 * applied.
 */
using UnityEngine;
using Battle;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
	public class EquipLotteryData
	{
		private bool m_isFree;
		private long m_needTimeFree;
		private int m_everydayHour;
		private long m_nextFreeTime;
		
        public int m_noceNeedNum;
		public int m_tenNeedNum;
		public int m_leftMustCount;

		public List<Reward> m_outerPossibleRewardList;
		public List<Reward> m_innerPossibleRewardList;

		private bool IsCanEquipFragment
		{
			get
			{
				// True when the player holds at least one of goods id 7001.
				return GoodsManager.Instance.GetGoodsNum(7001) > 0;
			}
		}

		private bool IsFree
		{
			get
			{
				// The server's free flag wins; otherwise the draw becomes free once server time
				// reaches m_nextFreeTime.
				if(m_isFree)
				{
					return true;
				}

				return m_nextFreeTime <= ServerTimerTool.ServerUtcNow;;
			}
		}

		public OnceLotteryType GetOnceLotteryType()
		{
			// Priority is free first, then fragment if one is held, else gold.
			OnceLotteryType lotteryType = OnceLotteryType.GLOD;
			if(IsFree)
			{
				lotteryType = OnceLotteryType.FREE;
			}
			else if (IsCanEquipFragment)
			{
				lotteryType = OnceLotteryType.EQUIP_FRAGMENT;
			}
			else
			{
				lotteryType = OnceLotteryType.GLOD;
			}
			return lotteryType;
		}

		public int GetFreeHour()
		{
			return m_everydayHour;
        }

        private int GetDay(long time)
        {
            // Two integer divisions truncate, so any partial day is dropped from the day count.
            long tightTime = time / 1000;
            int everyDay = (int)(tightTime / (UICommon.DAY_SECOND));

            return everyDay;
        }

        public void InitData(SCShopChouKaQuery lotteryData)
        {
            m_isFree = lotteryData.isFree;
            m_needTimeFree = lotteryData.needTimeFree;
            m_everydayHour = lotteryData.everydayHour;
            m_nextFreeTime = ServerTimerTool.ServerUtcNow + m_needTimeFree;
            m_noceNeedNum = lotteryData.onceNeedNum;
            m_tenNeedNum = lotteryData.tenNeedNum;
            m_leftMustCount = lotteryData.leftMustCounts;
            // New lists are made on each InitData, so rewards added before are discarded.
            m_outerPossibleRewardList = new List<Reward>();
            m_innerPossibleRewardList = new List<Reward>();
        }

        public void SetPossibleRewardInfo(List<SingleObject> innerList,List<SingleObject> outerList)
        {
            // Rewards are appended, so calling this twice without InitData duplicates every entry.
            foreach(SingleObject info in outerList)
            {
                Reward reward = new Reward(info.classId, info.objId, info.valNum);
                m_outerPossibleRewardList.Add(reward);
            }

            foreach (SingleObject info in innerList)
            {
                Reward reward = new Reward(info.classId, info.objId, info.valNum);
                m_innerPossibleRewardList.Add(reward);
            }
        } 
	}
}
