/*
 * Shows task reward pages and computes team bonuses. OnTaskComplete turns the reward objects into
 * a reward list and does one of three things: opens the reward page at once, plays the task
 * complete effect and opens the page 1200 ms later, or queues the list. OnMMoBegin replays the
 * effect and shows every queued list. TeamAddtion and UnionCopyTeamAddtion pick a row by team size
 * from a config string, with rows split by commas and columns by pipes, and scale a number by that
 * row's percent.
 */
using System;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
	/// 负责管理一些一次弹出的各种Attention效果的管理器。
	/// </summary>
	public class SomeEffectMgr
    {
		private static SomeEffectMgr s_instance;

		public static SomeEffectMgr Inst
        {
            get {
					if ( s_instance == null )
					{
						s_instance = new SomeEffectMgr();
					}
                    
                    return s_instance;
            }
		}

		private List<List<Reward>> m_savedTaskRewards = new List<List<Reward>>();
		#region 管理任务及奖励展示
		///一次游戏战斗中可能同一时间会完成多个任务，因为战斗后，服务器会一次推送多个TaskComplete结果，客户端有可能会因为处理异常而漏推
		public void OnTaskComplete(List<SingleObject> rewardList, TaskInfo taskInfo )
		{
			int taskId = taskInfo.taskId;
			if (taskId == 10230)//引导战之魔天水泪，不显示tips
				return ;
			// Only a non-null empty list stops here; a null list goes on to the conversion below.
			if (rewardList != null && rewardList.Count <= 0 )
			{
				LogFact.Inst().LogError("服务器推送的任务奖励为空！任务Id = " + taskId);
				return;
			}

			List<Reward> reward = Reward.GenrateRewardList(rewardList);

			int taskType = DictDataManager.Instance.dictTaskBase.GetModel(taskId).taskType;
			// These task types and the next pair skip the effect and open the reward page right
			// away. Other types play the effect first when the battle allows it, or are queued.
			if (taskType == (Int32)DictTaskTypeEnum.TimeLimit || taskType == (Int32)DictTaskTypeEnum.WarningBattle) //述日任务和物资紧缺任务
			{
				ShowReward(reward);
			}
			else if(taskType == (Int32)DictTaskTypeEnum.CopyActivityDailyTask || taskType == (Int32)DictTaskTypeEnum.UnionHall)//副本活动日常、军团任务奖励类的，直接出奖励效果。
			{
				ShowReward(reward);
			}
			else if(CanNowPlayEffect())
			{
				ShowTaskCompEffect();
				
				// The closure captures this call's reward list, so each completion shows its own
				// page.
				TimerFactory.GetInstance().CreateAndStart(1200,delegate(string a) { ShowReward(reward); }, false, false, true);
			}
			else
			{
				m_savedTaskRewards.Add(reward);
			}
		}

		// 战斗初始化结束
		public void OnMMoBegin()
		{
			if (m_savedTaskRewards.Count <= 0)
				return;
			ShowTaskCompEffect();
			// The delegate reads the queue when the timer fires, so lists added during the delay
			// are shown too, and then the queue is emptied.
			TimerFactory.GetInstance().CreateAndStart(1200,delegate(string a) { ShowTaskRewardEffect(m_savedTaskRewards); m_savedTaskRewards.Clear();}, false, false, true);
		}
		#endregion

		//公会副本可以通用,公会副本增相应的副本活动即可
		public Int32 TeamAddtion(DictCommonConfigEnum configEnum, Int32 originNum)
		{
			int returnNum = originNum;
			TeamManager TM = TeamManager.Instance;
			// A player who is not in a team, or a team of one, gets 0, not the original number.
			if(TM.IsInTeam && TM.TeamMemberList.Count > 1)
			{
				Int32[][] configValue = GetIntArray(configEnum);
				int[][] sendValue = configValue;
				// The config must have exactly three rows of four values each; otherwise an error
				// is logged and 0 is returned.
				if(sendValue.GetLength(0) == 3)
				{
					for(int i = 0 ; i < 3 ; i++)
					{
						if(sendValue[i].GetLength(0) != 4)
						{
							LogFact.Inst().LogError("从CommConfig表得到的数据有误，configEnum ="+ configEnum.ToString());
							return 0;
						}
					}
				}
				else
				{
					LogFact.Inst().LogError("从CommConfig表得到的数据有误，configEnum ="+ configEnum.ToString());
					return 0;
				}

				// Column 0 is the team size to match and column 3 is the percent. With 99 and 110
				// the result is (int)(99 * 110 * 0.01) = 108, truncated. A team size that matches
				// no row returns the number unchanged.
				if (TeamManager.Instance.TeamMemberList.Count == sendValue[0][0])
				{
					returnNum = (int)(returnNum * sendValue[0][3]*0.01);
				}
				else if (TeamManager.Instance.TeamMemberList.Count == sendValue[1][0])
				{
					returnNum = (int)(returnNum * sendValue[1][3]*0.01);
				} 
				else if (TeamManager.Instance.TeamMemberList.Count == sendValue[2][0])
				{
					returnNum = (int)(returnNum * sendValue[2][3]*0.01);
				}
			}
			else
				return 0;
			
			return returnNum;
		}

		/// <summary>
		/// 组队副本获得的经验
		/// </summary>
		public Int32 UnionCopyTeamAddtion(DictCommonConfigEnum configEnum, Int32 originNum)
		{
			int returnNum = originNum;
			TeamManager TM = TeamManager.Instance;
			if(TM.IsInTeam && TM.TeamMemberList.Count > 1)
			{
				Int32[][] configValue = GetIntArray(configEnum);

				
				int[][] sendValue = configValue;
				// Same checks as TeamAddtion, but each row must have three values.
				if(sendValue.GetLength(0) == 3)
				{
					for(int i = 0 ; i < 3 ; i++)
					{
						if(sendValue[i].GetLength(0) != 3)
						{
							LogFact.Inst().LogError("从CommConfig表得到的数据有误，configEnum ="+ configEnum.ToString());
							return 0;
						}
					}
				}
				else
				{
					LogFact.Inst().LogError("从CommConfig表得到的数据有误，configEnum ="+ configEnum.ToString());
					return 0;
				}

				// Here the percent is in column 2: team size 2 with a row of 2|x|150 turns 200
				// into 300.
				if (TeamManager.Instance.TeamMemberList.Count == sendValue[0][0])
				{
					returnNum = (int)(returnNum * sendValue[0][2]*0.01);
				} 
				else if (TeamManager.Instance.TeamMemberList.Count == sendValue[1][0] )
				{
					returnNum = (int)(returnNum * sendValue[1][2]*0.01);
				} 
				else if (TeamManager.Instance.TeamMemberList.Count == sendValue[2][0])
				{
					returnNum = (int)(returnNum * sendValue[2][2]*0.01);
				} 
			}
			else
				return 0;

			return returnNum;
		}
		
		

        bool CanNowPlayEffect()
        {
			// The effect plays at once only in the MMO battle type; elsewhere, ordinary task
			// rewards are queued for OnMMoBegin.
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
				return true;
			return false;
        }

        void ShowTaskCompEffect()
        {
			BattleUIMgr.Instance.GetBattleUI(BattleUIType.EffectTaskComp).Show(); 
        }
        
		private void ShowTaskRewardEffect(List<List<Reward>> taskRewards)
        {
            foreach (List<Reward> rewards in taskRewards)
			{
                ShowReward(rewards);
			}
        }

		public void ShowRewardsAfterBattleBoss(List<Reward> rewards, bool isemail = false)
		{
			ShowReward(rewards, isemail);
		}

		private void ShowReward(List<Reward> rewards, Boolean isemail = false)
		{
			// Reward lists with no entries open no page. The page is opened before the rewards and
			// the email flag are set on it.
			if(rewards.Count <= 0)
				return;

			UnityEngine.GameObject obj = UITools.CreatObj("UI/Pages/Task/TaskRewardAttentionPage");
			TaskRewardAttentionPage objCom = obj.GetComponent<TaskRewardAttentionPage>();

			UIAttentionPageManager.Instance.OpenPage(objCom,false);
			
			objCom.SetReward(rewards);
			objCom.SetEmailisShow(isemail);
		}

		private Int32[][] GetIntArray(DictCommonConfigEnum configType)
		{
			List<Int32[]> data = new List<Int32[]>();
			
			// Commas split rows and pipes split columns, so "2|0|150,3|0|120" becomes
			// [[2,0,150],[3,0,120]].
			String[] str_Array = GetStringArrayByComma(configType);
			List<String[]> list_String = GetStringArrayByLine(str_Array);
			
			foreach(String[] strArray in list_String)
			{
				Int32[] Array = new Int32[strArray.Length];
				
				for(Int32 i = 0 ; i < strArray.Length; i++)
					Array[i] = Convert.ToInt(strArray[i]);
				data.Add(Array);
			}

			return data.ToArray();
		}

		private String[] GetStringArrayByComma(DictCommonConfigEnum configType)
		{
			String str = ConfigManager.Instance.DictConfigValue(configType);
			String[] Array = str.Split(new Char[]{','});
			return Array;
		}

		private List<String[]> GetStringArrayByLine(String[] str)
		{
			List<String[]> data = new List<String[]>();
			for(Int32 i = 0; i < str.Length;i++)
			{
				String[] s = str[i].Split(new Char[]{'|'});
				data.Add(s);
			}
			
			return data; 
		}

    }
}
