/*
 * Builds and drives a task page. On open it adds a top bar, then one type button plus a
 * TaskTitleList for each task type in types that has tasks (daily and achievement always get one),
 * and picks the starting type from the "type" option. Main-line, side-line and challenge types
 * show m_node1, where clicking a TaskTitle fills the detail panel through FreshTaskDetail. Daily
 * and achievement show m_node2, a scrolled list of TaskLine rows built by FreshTaskLines.
 * m_lastTypeBtn and m_lastSelectTitle hold the current selection, and a TaskManager callback
 * registered in DoOpen and removed in DoClose rebuilds the list when tasks change.
 */
using UnityEngine;
using CysaVel.UI;
using System.Collections.Generic;
using System;
using CysaVel.PB;
using ProtoBuf;

namespace CysaVel
{
	public class UITaskPage : CysaVel.UI.UIPage
    {
		public List<UIWidget> rewardRow1 = new List<UIWidget>();

		/// <summary>
		/// Index-aligned with nameImgs and nameOffImgs: entry i of each array describes the same
		/// button, so all three must keep the same order and a length of five, which the loop in
		/// DoOpen assumes.
		/// </summary>
		private TaskInfo.TaskType[] types = {
			TaskInfo.TaskType.MAIN_LINE,
			TaskInfo.TaskType.SIDE_LINE,
			TaskInfo.TaskType.CHALLENGE,
			TaskInfo.TaskType.DAILY,
			TaskInfo.TaskType.ACHIEVEMENT,
		};
		private string[] nameImgs = {
			"renwu_txt_zhuxian_1",
			"renwu_txt_zhixian_1",
			"renwu_txt_sholian_1",
			"renwu_txt_richang_1",
			"renwu_txt_chengjiu_1",
		};
		
		private string[] nameOffImgs = {
			"renwu_txt_zhuxian_2",
			"renwu_txt_zhixian_2",
			"renwu_txt_sholian_2",
			"renwu_txt_richang_2",
			"renwu_txt_chengjiu_2",
		};

        //primary elements' reference
        public UILabel       m_labTitle;
        public UILabel       m_labTar1;
        public UILabel       m_labDesc;
		public UILabel		 m_BtnGO;

		public UILabel		 m_taskGold;
		public UILabel		 m_taskDec;
		public UILabel		 m_taskReward;

		public UISprite		 m_titleSp;

		public UITable		 m_taskTypeTable;

		public TaskTitle	 m_lastSelectTitle;
		public TaskTypeBtn	 m_lastTypeBtn;

		public UIWidget		 m_topBarAnchor;

		public UIScrollView  m_scroll;
		
		public GameObject    m_node1;
		public GameObject	 m_node2;
		
		public UIGrid		 m_taskLines;
		
		/// <summary>
		/// Color tags put in front of label text by GetTargetStateStr.
		/// </summary>
		private static string s_green = "[46b75c]";
		private static string s_red = "[e6402f]";

		protected override void DoOpen()
		{
			base.DoOpen();

			var topBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
			List<TopBar.TopType> leftTypeIdList = new List<TopBar.TopType>(){TopBar.TopType.MONEY, TopBar.TopType.RUBY};
			topBar.GetComponent<TopBar>().Init(leftTypeIdList, 20, TopBar.ShowType.NORMAL);
			UITools.AddChildAutoDepth(topBar, m_topBarAnchor);

			m_BtnGO.text = LanguageManager.Instance.GetText("task", "btnGo");

			m_titleSp.MakePixelPerfect();

			//init buttons
			int toOpenType = 0;
			// When any option was passed, a "type" key holding an integer task type is required;
			// with no options, zero means no preset type.
			if(m_options.Count!=0)
			{
				toOpenType = int.Parse(m_options["type"]);
			}
			for(int i=0; i<5; ++i)
			{
				// Types other than achievement and daily get a button only when they have at least
				// one task.
				if(types[i] != TaskInfo.TaskType.ACHIEVEMENT && types[i] != TaskInfo.TaskType.DAILY 
				   && TaskManager.Instance().GetTasksForType((int)types[i]).Count<=0)
				{
					continue;
				}

				var obj = UITools.CreatObj("UI/Pages/Task/TaskTypeBtn");
				var btn = obj.GetComponent<TaskTypeBtn>();
				btn.SetNameImg(nameImgs[i], nameOffImgs[i]);
				btn.m_type = (int)types[i];
				btn.InitRedTip();
				obj.name = "TaskTypeBtn_"+(int)types[i];
				UITools.AddChild(obj, m_taskTypeTable.gameObject);

				var titleListObj = UITools.CreatObj("UI/Pages/Task/TaskTitleList");
				var titleList = titleListObj.GetComponent<TaskTitleList>();
				titleList.m_taskPage = this;
				UITools.AddChild(titleListObj, m_taskTypeTable.gameObject);
				btn.m_titleList = titleList;
				
				btn.m_taskPage = this;
				
				// With a preset type, only the matching button is selected through OnTypeBtnClick,
				// which also switches the visible node; if no button matches, none is pressed.
				if(toOpenType>0)
				{
					if((int)types[i] == toOpenType)
					{
						OnTypeBtnClick((int)types[i], btn);
					}
					else
					{
						btn.SetPressed(false);
					}
				}
				else
				{ 
					// Without a preset, the first array entry (main line) starts pressed, set
					// directly without OnTypeBtnClick; if that type was skipped, no button starts
					// pressed.
					if(i==0)
					{
						m_lastTypeBtn = btn;
						btn.SetPressed(true);
					}
					else
					{
						btn.SetPressed(false);
					}
				}
			}
			
			m_taskTypeTable.Reposition();


			InitText();

			// Registered after the buttons exist so OnTaskUpdate can read m_lastTypeBtn; DoClose
			// removes it.
			TaskManager.Instance().RegisterTaskFreshCB(OnTaskUpdate);
		}

		public void InitText()
		{
			m_taskDec.text = LanguageManager.Instance.GetText("task", "taskDec");
			m_taskGold.text = LanguageManager.Instance.GetText("task", "taskGold");
			m_taskReward.text = LanguageManager.Instance.GetText("task", "taskReward");
		}

		public override void DoClose()
		{
			TaskManager.Instance().UnregisterTaskFreshCB(OnTaskUpdate);
			base.DoClose();
		}
		
		private string GetTargetStateStr(DictTaskTarget.Model model, TaskTarget info)
		{
			// Starts with four spaces of padding; for every target type except GET_ITEM it appends
			// a one-step progress, "1/1" in green when achieved, otherwise "0/1" in red.
			string s = "    ";
			switch((DictTaskTargetTypeEnum)model.targetType)
			{
			case DictTaskTargetTypeEnum.GET_ITEM:
				break;
			default:
				s += (info.achieved? s_green+"1/1"+s_green : s_red+"0/1"+s_red);
				break;
			}
			return s;
		}


		/// <summary>
		/// Shows the title, first target with its state, story and reward icons of one task. Only
		/// the first dictionary target and first goal are used; with no targets it logs a warning
		/// and returns after setting only the title.
		/// </summary>
		public void FreshTaskDetail(int taskId)
		{
			DictTaskBase.Model tmodel = DictDataManager.Instance.dictTaskBase.GetModel(taskId);
			TaskInfo info = TaskManager.Instance().Tasks()[taskId];
			m_labTitle.text = "[d2ad79]"+tmodel.title;
			List<DictTaskTarget.Model> targets = DictDataManager.Instance.dictTaskTarget.GetTargets(taskId);
			if(0>=targets.Count)
			{
				LogFact.Inst().LogWarning("error! fail to FreshTaskDetail(taskId="+taskId+") targets.Count<=0");
				return;
			}
			DictTaskTarget.Model tartModel = targets[0];
			m_labTar1.text = "[a9c0d3]"+tartModel.desc+"[-] ：";
			if(info.goals.Count>0)
			{
				TaskTarget goal = info.goals[0];
				m_labTar1.text += GetTargetStateStr(tartModel, goal);
			}
			
			m_labDesc.text = "[a9c0d3]"+tmodel.story+"[-]";

			//clear past items
			foreach(UIWidget widget in rewardRow1)
			{
				// Empties every reward slot first so icons from the previously shown task do not
				// remain.
				UITools.CleanParentChlid(widget.gameObject);
			}
			
			//add reward icons
			int idx = 0;
			foreach(int id in tmodel.rewards)
			{
				UIWidget parentWidget = null;
				DictTaskReward.Model rmodel = DictDataManager.Instance.dictTaskReward.GetModel(id);
				
				// One icon per slot, in order; for example, three rewards with two slots fill both
				// slots, then log "count:3" and stop.
				if(idx < rewardRow1.Count)
				{
					parentWidget = rewardRow1[idx];
					idx++;
				}
				else 
				{
					LogFact.Inst().LogError("task rewards (count:"+(idx+1)+") are more than the count of widgets :"+rewardRow1.Count+".");
					break;
				}
				
				ItemIcon rewardItem = IconFact.CreateRewardItemIcon(new Reward(rmodel.rewardClassId, rmodel.rewardObjId, rmodel.rewardValNum), false);
				UITools.AddChildAutoDepth(rewardItem.gameObject, parentWidget);
				rewardItem.SetShowGoodsTip();
				rewardItem.transform.localScale = Vector3.one*0.8f;
			}
		}
		
		public void TaskTitleOnClick(TaskTitle title)
		{
			// Only one title is highlighted at a time; the previous one is unhighlighted before
			// the new one is highlighted.
			if(m_lastSelectTitle != null)
			{
				m_lastSelectTitle.SetHightLight(false);
			}
			title.SetHightLight(true);
			m_lastSelectTitle = title;
			FreshTaskDetail(title.model.taskId);
		}
		
		public void OnBtnClick()
		{
			// Closes pages first, then asks TaskManager to guide the selected task; with nothing
			// selected it only closes.
			ClosePagesRetainBottom();
			if(m_lastSelectTitle != null)
			{
				TaskManager.Instance().GuideTask(m_lastSelectTitle.model.taskId);
			}
		}
		
		public void OnCloseClick()
		{
			ClosePagesRetainBottom();
		}
		
		public void OnBackClick()
		{
			Close();
		}

		public void OnTypeBtnClick(int type, TaskTypeBtn btn)
		{
			// Clicking the already selected button does nothing, so the list is not rebuilt.
			if(m_lastTypeBtn == btn)
			{
				return;
			}

			if(m_lastTypeBtn!=null)
			{
				m_lastTypeBtn.SetPressed(false);
			}
			btn.SetPressed(true);
			m_lastTypeBtn = btn;
			// Daily and achievement show the list node and rebuild it; other types show the detail
			// node without refreshing it here.
			if(type == (int)TaskInfo.TaskType.ACHIEVEMENT || type == (int)TaskInfo.TaskType.DAILY)
			{
				m_node2.SetActive(true);
				m_node1.SetActive(false);
				FreshTaskLines(type);
			}
			else
			{
				m_node1.SetActive(true);
				m_node2.SetActive(false);
			}
		}

		public void FreshTaskLines(int type)
		{
			// Removes old rows before building new ones.
			UITools.CleanParentChlid(m_taskLines.gameObject);

			var tasks = TaskManager.Instance().GetTasksForType(type);
			if (type == (int)TaskInfo.TaskType.DAILY)
			{
				// Daily tasks are filtered and split so completed (OK) tasks come first, each
				// group in ascending taskId; for example, OK ids 12 and 8 and an unfinished 5 give
				// 8, 12, 5. The list from GetTasksForType is cleared and refilled in place.
				List<TaskInfo> okList = new List<TaskInfo>();
				List<TaskInfo> noOkList = new List<TaskInfo>();
				foreach (var task in tasks)
				{
					DictTaskTarget.Model targ = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(task.taskId);
					// Offline-reward check tasks are listed only once OK; team-player challenge
					// and OPEN_BAIBIANQIYU tasks are never listed.
					if(targ.targetType == (int)DictTaskTargetTypeEnum.CHECK_OFFLINE_REWARD && task.state != TaskInfo.TaskState.OK)
					{
						continue;
					}
					if(targ.targetType == (int)DictTaskTargetTypeEnum.CHALLENGE_TEAM_PLAYER)
					{
						continue;
					}
					if(targ.targetType == (int)DictTaskTargetTypeEnum.OPEN_BAIBIANQIYU)
					{
						continue;
					}

					if(task.state == TaskInfo.TaskState.OK)
					{
						okList.Add(task);
					}
					else
					{
						noOkList.Add(task);
					}
				}
				okList.Sort((a, b)=>a.taskId - b.taskId);
				noOkList.Sort((a, b)=>a.taskId - b.taskId);
				tasks.Clear();
				tasks.AddRange(okList);
				tasks.AddRange(noOkList);
			}
			else
			{
				// The negated comparison sorts by state descending, so states 0, 2, 1 become 2, 1,
				// 0.
				tasks.Sort((a, b)=>-((int)a.state - (int)b.state));
			}
			LoadTaskLines(tasks);
			// Returns the scroll bar to 0 after each rebuild.
			m_scroll.verticalScrollBar.value = 0;
		}

		private void LoadTaskLines(List<TaskInfo> tasks)
		{
			for(int i=0; i<tasks.Count; ++i)
			{
				var obj = UITools.CreatObj("UI/Pages/Task/TaskLine");
				m_taskLines.AddChild(obj.transform);
				// Forces unit scale on each row after it is parented to the grid.
				obj.transform.localScale = Vector3.one;
				var line = obj.GetComponent<TaskLine>();
				line.InitData(tasks[i]);
				line.m_page = this;
				// Rows are named by their position in the sorted list.
				obj.name="TaskLine_"+i;
			}
			m_taskLines.Reposition();
		}

		public override void OnCoverPageOpen(CysaVel.UI.UIPage coverPage)
		{
			base.OnCoverPageOpen(coverPage);
			// Hides this page only beneath that one cover page, while removing any cover page
			// shows it again.
			if(coverPage.Name == "ZhenRong/ZhenRongMainPage")
			{
				gameObject.SetActive(false);
			}
		}

		public override void OnCoverPageRemove(CysaVel.UI.UIPage coverPage)
		{
			base.OnCoverPageRemove(coverPage);
			gameObject.SetActive(true);
		}

		public void OnTaskUpdate()
		{
			// Only the list views are rebuilt from live task data here, so other types are not
			// refreshed.
			if(m_lastTypeBtn != null && (m_lastTypeBtn.m_type == (int)TaskInfo.TaskType.ACHIEVEMENT || m_lastTypeBtn.m_type == (int)TaskInfo.TaskType.DAILY))
			{
				FreshTaskLines(m_lastTypeBtn.m_type);
			}
		}
    }

} // namespace CysaVel
