/*
 * Shows two parallel country-task panels, one for TaskManager's m_benguoTask and one for
 * m_diguoTask, each with a star-colored title, the first target's description, a star prefab,
 * buttons that depend on task state, the remaining deliver count and the star rewards. The owning
 * page calls Init, which draws the weak-protect tip and both panels from TaskManager's current
 * state. Update then ticks about once a second to refresh the recover countdowns and the
 * extra-reward labels. When a countdown is overdue, Update asks TaskManager for fresh info and
 * pauses until the callback redraws everything. Button handlers confirm any Ruby cost, check the
 * deliver count or the balance, and send a request through a NetCustom whose delegate redraws only
 * the affected panel.
 */
using UnityEngine;
using Battle;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel{
	public class UICountryTask : MonoBehaviour {

		/// <summary>
		/// Set by Init. The Go handlers use it to close pages before guiding, so Init must run
		/// before those buttons are clicked.
		/// </summary>
		UIPage m_ownerPage;

		public GameObject 			 m_nodeBen;
		public UILabel  			 m_titleBen;
		public UILabel 				 m_taskTitleBen;
		public UILabel 				 m_taskDescBen;
		public UILabel 				 m_taskRewardBen;
		public UILabel 				 m_BtnCompBen;
		public UILabel 				 m_BtnGoBen;
		public UILabel               m_BtnDeleverBen;
		public GameObject			 m_starAnchorBen;
		public UILabel 				 m_labelExtra;
		public UILabel 				 m_LableRemain;
		public UILabel 				 m_labelTime;
		public UILabel 				 m_labelTimeDesc;
		public UILabel 				 m_labelFiveStar;
		public GameObject 			 m_rewardAnchorBen1;
		public GameObject 			 m_rewardAnchorBen2;
		public GameObject 			 m_rewardAnchorBen3;
		public GameObject 			 m_rewardAnchorBen4;
		
		public GameObject 			 m_nodeDi;
		public UILabel 				 m_titleDi;
		public UILabel 				 m_taskTitleDi;
		public UILabel 				 m_taskDescDi;
		public UILabel 				 m_taskRewardDi;
		public UILabel 				 m_BtnCompDi;
		public UILabel 				 m_BtnGoDi;
		public UILabel               m_BtnDeleverDi;
		public GameObject			 m_starAnchorDi;
		public UILabel 				 m_labelExtraDi;
		public UILabel 				 m_LableRemainDi;
		public UILabel 				 m_labelTimeDi;
		public UILabel 				 m_labelTimeDescDi;
		public UILabel 				 m_labelFiveStarDi;
		public GameObject 			 m_rewardAnchorDi1;
		public GameObject 			 m_rewardAnchorDi2;
		public GameObject 			 m_rewardAnchorDi3;
		public GameObject 			 m_rewardAnchorDi4;

		public GameObject			 m_weakProtectRoot;
		public UILabel      		 m_weakProtecTip;

		/// <summary>
		/// Each Fresh pass first strips the icons under the anchors listed here, then relists the
		/// four inspector anchors. The first pass cleans nothing because the list starts empty. At
		/// most four rewards fit, because the reward loop indexes these lists directly.
		/// </summary>
		List<GameObject> m_rewardsAnchorsBen = new List<GameObject>();
		List<GameObject> m_rewardsAnchorsDi = new List<GameObject>();
	
		

		/// <summary>
		/// True from RequestFreshInfo until its callback runs, so Update starts no second request
		/// while one is pending.
		/// </summary>
		bool m_isFreshing =false;
		/// <summary>
		/// Time.time of the last tick. Update runs the timers only when more than one second has
		/// passed since this value.
		/// </summary>
		float m_lastTime = 0;
		/// <summary>
		/// NGUI color tags indexed by star - 1, so a task's star must be 1 to 5. The same tag is
		/// placed before and after the title.
		/// </summary>
		private static string[] s_colorStr = {"[c1c2c2]","[59b157]","[5485c2]","[8854c2]","[c28d54]"};
		/// <summary>
		/// Throttles the timers. For example, with m_lastTime 9.1 and Time.time 10.2 the gap is
		/// 1.1, so both timers run and m_lastTime becomes 10.2.
		/// </summary>
		void Update(){
			if( m_isFreshing )
				return;
			if( Time.time - m_lastTime > 1f ){
				m_lastTime = Time.time;
				this.UpdateRecoverTime();
				this.updateKingBuffTime();
			}
		}

		/// <summary>
		/// The callback clears m_isFreshing and then redraws the tip and both panels, so polling
		/// resumes only once the new data is shown.
		/// </summary>
		void RequestFreshInfo(){

			m_isFreshing = true;

			LogicDelegate del = delegate(int code,object obj,object data){
				m_isFreshing = false;
				FreshWeakProtectTip();
				FreshBenguoTask();
				FreshDiguoTask();
			};
			NetCustom nc = new NetCustom();
			nc.customObj = null;
			nc.customDelegate = del;
			
			TaskManager.Instance().GetCountryTaskInfo(nc);
		}

		/// <summary>
		/// Example: 3,725,000 ms gives 3725 s, which is hour 1, remainder 125, min 2, sec 5, and
		/// returns "01 : 02 : 05". Hours above 99 print with more digits.
		/// </summary>
		string GetTimeStr(long ms ){
			int sec = (int)(ms / 1000);
			int hour = sec / 3600;
			int lastSec = sec % 3600;
			int min = lastSec / 60;
			int min2 = lastSec % 60;
			string hourtxt = hour <= 9 ? "0"+hour.ToString() : hour.ToString();
			string mintxt = min <= 9 ? "0"+min.ToString() : min.ToString();
			string min2txt = min2 <= 9 ? "0"+min2.ToString() : min2.ToString();
			return hourtxt+" : "+mintxt+" : "+min2txt;

		}

		/// <summary>
		/// Each remaining time is that side's recover time minus ServerUtcNow, in the units
		/// ServerUtcNow uses.
		/// </summary>
		void UpdateRecoverTime(){
			long restTimerBen = TaskManager.Instance().m_benguoRecoverTime - ServerTimerTool.ServerUtcNow;
			long restTimerDi = TaskManager.Instance().m_diguoRecoverTime - ServerTimerTool.ServerUtcNow;
			
			// A side triggers a refresh only when it is at least 1000 past due and its deliver
			// times are below 10. For example, recover 5000 and now 6200 gives -1200, so the
			// request is sent and no label is updated this tick. A gap of -500 triggers nothing
			// and shows 0 through the clamp below.
			if( ( restTimerBen <= -1000 &&  TaskManager.Instance().m_benguoDeliverTimes < 10) || (restTimerDi <= -1000 &&  TaskManager.Instance().m_diguoDeliverTimes < 10)){
				RequestFreshInfo();
				return;
			}

			// With 10 or more deliver times, this side's countdown and its description are hidden
			// instead.
			if(TaskManager.Instance().m_benguoDeliverTimes < 10){
				if( restTimerBen <= 0 )
					restTimerBen = 0;

				m_labelTime.text = Battle.Engine.CommonUtil.TimeToStr(restTimerBen);
				m_labelTime.gameObject.SetActive(true);
				m_labelTimeDesc.gameObject.SetActive(true);

			}else{
				m_labelTime.gameObject.SetActive(false);
				m_labelTimeDesc.gameObject.SetActive(false);
			}

			if(TaskManager.Instance().m_diguoDeliverTimes < 10){
				if( restTimerDi <= 0 )
					restTimerDi = 0;

				m_labelTimeDi.text = Battle.Engine.CommonUtil.TimeToStr(restTimerDi);
				m_labelTimeDi.gameObject.SetActive(true);
				m_labelTimeDescDi.gameObject.SetActive(true);
				
			}else{
				m_labelTimeDi.gameObject.SetActive(false);
				m_labelTimeDescDi.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the extra-reward labels on both panels only while the buff end is still ahead, the
		/// buff start has passed, and the start is positive. Otherwise both labels are hidden.
		/// </summary>
		void updateKingBuffTime(){
			long restTimer = TaskManager.Instance().m_kingBuffTime - ServerTimerTool.ServerUtcNow;
			long getTime = ( ServerTimerTool.ServerUtcNow - TaskManager.Instance().m_kingBuffStarTime );
			if( restTimer > 0 &&  getTime > 0 && TaskManager.Instance().m_kingBuffStarTime > 0){
				m_labelExtra.gameObject.SetActive(true);
				m_labelExtraDi.gameObject.SetActive(true);

			}else{
				m_labelExtra.gameObject.SetActive(false);
				m_labelExtraDi.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Draws straight from TaskManager's cached data without requesting the server. Update's
		/// overdue check is what fetches newer data later.
		/// </summary>
		public void Init( UIPage ownerPage ){

			m_ownerPage = ownerPage;

			FreshWeakProtectTip();
			FreshBenguoTask();
			FreshDiguoTask();
			
		}

		/// <summary>
		/// Moves this whole panel to y -58 while the tip shows and to y -28 otherwise, keeping x
		/// and z. The three bonus values are multiplied by 100 before formatting, so 0.15 appears
		/// as 15.
		/// </summary>
		private void FreshWeakProtectTip(){
						
			if( TaskManager.Instance().m_showWeakCountryPotectTip ){
				this.transform.localPosition = new Vector3(this.transform.localPosition.x,-58,this.transform.localPosition.z);

				m_weakProtectRoot.SetActive(true);
				this.m_weakProtecTip.text = string.Format(LanguageManager.Instance.GetText("task","weakProtectTip"),TaskManager.Instance().m_countryTaskExpBonus * 100 ,TaskManager.Instance().m_countryTaskCoinBonus * 100 ,TaskManager.Instance().m_countryBattleAttriBonus * 100 );

			}else{
				this.transform.localPosition = new Vector3(this.transform.localPosition.x,-28,this.transform.localPosition.z);

				m_weakProtectRoot.SetActive(false);
			}
		}

		/// <summary>
		/// With no task, only the node is hidden and the reward anchors keep their old icons.
		/// Otherwise the old icons are cleaned before drawing.
		/// </summary>
		private void FreshBenguoTask(){
			
			TaskManager tm = TaskManager.Instance();
			
			if( tm.m_benguoTask == null){
				m_nodeBen.SetActive(false);
				return;
			}
			
			m_nodeBen.SetActive(true);
			
			m_titleBen.text = LanguageManager.Instance.GetText("CommonLangue","mycountrytask");
			m_labelFiveStar.text = LanguageManager.Instance.GetText("CommonLangue","onekeyfivestar");
			
			foreach( GameObject node in m_rewardsAnchorsBen ){
				UITools.CleanParentChlid(node);
			}
			m_rewardsAnchorsBen.Clear();
			
			m_rewardsAnchorsBen.Add( m_rewardAnchorBen1 );
			m_rewardsAnchorsBen.Add( m_rewardAnchorBen2 );
			m_rewardsAnchorsBen.Add( m_rewardAnchorBen3 );
			m_rewardsAnchorsBen.Add( m_rewardAnchorBen4 );
			
			int tid = tm.m_benguoTask.taskId;
			DictTaskBase.Model dic = DictDataManager.Instance.dictTaskBase.GetModel( tid );
			int star = tm.m_benguoTask.star;
			
			
			 // A star outside 1 to 5 makes this index fall outside s_colorStr.
			 m_taskTitleBen.text = s_colorStr[star-1] + dic.title + s_colorStr[star-1];
			
			DictTaskTarget.Model modelTage = DictDataManager.Instance.dictTaskTarget.GetFirstTarget( tid );
			
			// Returning here leaves the description, star, buttons and counts from the previous
			// draw, but the reward icons are already cleared.
			if( modelTage == null ){
				return;
			}
			
			string type = TaskManager.Instance().GetColoredTypeStr(dic.taskType);
			
			string desc = "[FFFFFF]"+modelTage.desc+"[88a9c3]";
			m_taskDescBen.text = type + desc;
			
			// Clears the old star first, so repeated redraws leave one star object. The prefab
			// path ends in the star number.
			UITools.CleanParentChlid(m_starAnchorBen);
			GameObject star1 = UITools.CreatObj("UI/Pages/CountryBattle/Star/star"+star.ToString());
			
			star1.transform.parent = m_starAnchorBen.transform;
			star1.transform.localPosition = Vector3.zero;
			star1.transform.localScale = Vector3.one;
			
			m_taskRewardBen.text = LanguageManager.Instance.GetText("task","taskReward");
			
			// A task in state OK shows only the deliver button. Any other state shows the complete
			// and go buttons. Each toggle acts on the label's parent object.
			if( tm.m_benguoTask.state == TaskInfo.TaskState.OK ){
				m_BtnDeleverBen.transform.parent.gameObject.SetActive(true);
				m_BtnCompBen.transform.parent.gameObject.SetActive(false);
				m_BtnGoBen.transform.parent.gameObject.SetActive(false);
				m_BtnDeleverBen.text = LanguageManager.Instance.GetText("task","btnDeliver");
			}else{
				m_BtnDeleverBen.transform.parent.gameObject.SetActive(false);
				m_BtnCompBen.transform.parent.gameObject.SetActive(true);
				m_BtnGoBen.transform.parent.gameObject.SetActive(true);
				m_BtnCompBen.text = LanguageManager.Instance.GetText("task","btnComp");
				m_BtnGoBen.text = LanguageManager.Instance.GetText("task","btnGo");
			}
			
			m_LableRemain.text = LanguageManager.Instance.GetText("CommonLangue","leftcout")+"[a3e33e]"+tm.m_benguoDeliverTimes+"[-]";
			
			
		
			
			m_labelExtra.text = LanguageManager.Instance.GetText("CommonLangue","otherreward");
			// Unlike the Diguo panel, this label gets no trailing ":[88a9c3]".
			m_labelTimeDesc.text = LanguageManager.Instance.GetText("CommonLangue","recoverTime");
			
			GameObject rewardNode = null;
			int index = 0 ;
			// Rewards are looked up by task type and star, then placed into the anchors in list
			// order, each scaled to 0.7.
			List<DictTaskStarReward.Model> rewards = DictDataManager.Instance.dictTaskStarReward.GetReward(dic.taskType,star);
			
			foreach( DictTaskStarReward.Model m in rewards ){
				rewardNode = m_rewardsAnchorsBen[index++];
				
				ItemIcon icon = IconFact.CreateRewardItemIcon(new Reward( m.rewardClassId,m.rewardObjId,m.rewardValNum ),false,null);
				
				UITools.AddChildAutoDepth(icon.gameObject,rewardNode.GetComponent<UIWidget>());
				icon.transform.localScale = Vector3.one * 0.7f;
				icon.SetShowGoodsTip();
			}
		}
		
		/// <summary>
		/// Mirrors FreshBenguoTask for m_diguoTask. It differs only in the title key and the
		/// recover-time suffix.
		/// </summary>
		private void FreshDiguoTask(){
			
			TaskManager tm = TaskManager.Instance();
			
			if( tm.m_diguoTask == null ){
				m_nodeDi.SetActive(false);
				return;
			}
			
			m_nodeDi.SetActive(true);
			
			m_titleDi.text = LanguageManager.Instance.GetText("CommonLangue","enemyTask");
			m_labelFiveStarDi.text = LanguageManager.Instance.GetText("CommonLangue","onekeyfivestar");
			
			foreach( GameObject node in m_rewardsAnchorsDi ){
				UITools.CleanParentChlid(node);
			}
			m_rewardsAnchorsDi.Clear();
			
			m_rewardsAnchorsDi.Add( m_rewardAnchorDi1 );
			m_rewardsAnchorsDi.Add( m_rewardAnchorDi2 );
			m_rewardsAnchorsDi.Add( m_rewardAnchorDi3 );
			m_rewardsAnchorsDi.Add( m_rewardAnchorDi4 );
			
			int tid = tm.m_diguoTask.taskId;
			DictTaskBase.Model dic = DictDataManager.Instance.dictTaskBase.GetModel( tid );
			int star = tm.m_diguoTask.star;
			
			m_taskTitleDi.text = s_colorStr[star-1] + dic.title + s_colorStr[star-1];
			
			DictTaskTarget.Model modelTage = DictDataManager.Instance.dictTaskTarget.GetFirstTarget( tid );
			
			if(  modelTage == null ){
				return;
			}
			
			string type = TaskManager.Instance().GetColoredTypeStr(dic.taskType);
			
			string desc = "[FFFFFF]"+modelTage.desc+"[88a9c3]";
			m_taskDescDi.text = type + desc;
			
			UITools.CleanParentChlid(m_starAnchorDi);
			GameObject star1 = UITools.CreatObj("UI/Pages/CountryBattle/Star/star"+star.ToString());
			
			star1.transform.parent = m_starAnchorDi.transform;
			star1.transform.localPosition = Vector3.zero;
			star1.transform.localScale = Vector3.one;
			
			m_taskRewardDi.text = LanguageManager.Instance.GetText("task","taskReward");
			
			if( tm.m_diguoTask.state == TaskInfo.TaskState.OK ){
				m_BtnDeleverDi.transform.parent.gameObject.SetActive(true);
				m_BtnCompDi.transform.parent.gameObject.SetActive(false);
				m_BtnGoDi.transform.parent.gameObject.SetActive(false);
				m_BtnDeleverDi.text = LanguageManager.Instance.GetText("task","btnDeliver");
			}else{
				m_BtnDeleverDi.transform.parent.gameObject.SetActive(false);
				m_BtnCompDi.transform.parent.gameObject.SetActive(true);
				m_BtnGoDi.transform.parent.gameObject.SetActive(true);
				m_BtnCompDi.text = LanguageManager.Instance.GetText("task","btnComp");
				m_BtnGoDi.text = LanguageManager.Instance.GetText("task","btnGo");
			}
			
			m_LableRemainDi.text = LanguageManager.Instance.GetText("CommonLangue","leftcout")+"[a3e33e]"+tm.m_diguoDeliverTimes+"[-]";
			m_labelExtraDi.text = LanguageManager.Instance.GetText("CommonLangue","otherreward");
			m_labelTimeDescDi.text = LanguageManager.Instance.GetText("CommonLangue","recoverTime")+":[88a9c3]";
			
			GameObject rewardNode = null;
			int index = 0 ;
			List<DictTaskStarReward.Model> rewards = DictDataManager.Instance.dictTaskStarReward.GetReward(dic.taskType,star);
			
			foreach( DictTaskStarReward.Model m in rewards ){
				rewardNode = m_rewardsAnchorsDi[index++];
				
				ItemIcon icon = IconFact.CreateRewardItemIcon(new Reward( m.rewardClassId,m.rewardObjId,m.rewardValNum ),false,null);
				
				UITools.AddChildAutoDepth(icon.gameObject,rewardNode.GetComponent<UIWidget>());
				icon.transform.localScale = Vector3.one * 0.7f;
				icon.SetShowGoodsTip();
			}
		}
		
		/// <summary>
		/// Opens a Ruby-cost confirmation box. The choice comes back as the bool passed to
		/// GoOnBenguoFiveStar.
		/// </summary>
		public void BenguoFiveStarOnClick(){
			int cost = CountryManager.Instance.GetCoutryTaskFiveStarCost();
			string msg = LanguageManager.Instance.GetText("CommonLangue","uicoutrytask1");
			BoxManager.intance.CreatNeedEcomTwoBtnBox(msg,ShowEconomyEnum.Ruby,cost.ToString(),LanguageManager.Instance.GetText("CommonLangue","uicoutrytask2"),GoOnBenguoFiveStar,LanguageManager.Instance.GetText("CommonLangue","onekeyfivestar"));
		}
		
		/// <summary>
		/// The cancel check comes first. The balance is then rechecked at confirm time through
		/// CheckStarUpMoney before the purchase request is sent.
		/// </summary>
		private void GoOnBenguoFiveStar(bool ok){
			if(!ok)	return;
			if(!CheckStarUpMoney()) return;

			// Redraws only this panel, then pops the success message.
			LogicDelegate del = delegate(int code,object obj,object data){
				FreshBenguoTask();
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue","uicoutrytask3"));
			};
			TaskManager.ParamBuyTaskStar p = new TaskManager.ParamBuyTaskStar();
			p.isBenguo = true;
			NetCustom nc = new NetCustom();
			nc.customObj = p;
			nc.customDelegate = del;
			
			TaskManager.Instance().BuyTaskStar(nc);	
		}

		public void DiguoFiveStarOnClick(){
			int cost = CountryManager.Instance.GetCoutryTaskFiveStarCost();
			string msg = LanguageManager.Instance.GetText("CommonLangue","uicoutrytask1");
			BoxManager.intance.CreatNeedEcomTwoBtnBox(msg,ShowEconomyEnum.Ruby,cost.ToString(),LanguageManager.Instance.GetText("CommonLangue","uicoutrytask2"),GoOnDiguoFiveStar,LanguageManager.Instance.GetText("CommonLangue","onekeyfivestar"));
		}

		
		private void GoOnDiguoFiveStar(bool ok){
			if(!ok)	return;
			if(!CheckStarUpMoney()) return;
			
			LogicDelegate del = delegate(int code,object obj,object data){
				FreshDiguoTask();
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue","uicoutrytask4"));
			};
			TaskManager.ParamBuyTaskStar p = new TaskManager.ParamBuyTaskStar();
			p.isBenguo = false;
			NetCustom nc = new NetCustom();
			nc.customObj = p;
			nc.customDelegate = del;
			
			TaskManager.Instance().BuyTaskStar(nc);		
		}
		
		/// <summary>
		/// Sends the finish request with no confirmation box, as long as at least one deliver time
		/// remains.
		/// </summary>
		public void BenguoFinishTaskOnClick(){
			if(!CheckBenguoJiaofuTimes())	return;
			
			LogicDelegate del = delegate(int code,object obj,object data){
				FreshBenguoTask();
			};
			TaskManager.ParamFinishCountryTask p = new TaskManager.ParamFinishCountryTask();
			p.isBenguo = true;
			NetCustom nc = new NetCustom();
			nc.customObj = p;
			nc.customDelegate = del;
			
			TaskManager.Instance().FinishCountryTask(nc);
		}
		
		public void DiguoFinishTaskOnClick(){
			if(!CheckDiguoJiaofuTimes())	return;
			
			LogicDelegate del = delegate(int code,object obj,object data){
				FreshDiguoTask();
			};
			TaskManager.ParamFinishCountryTask p = new TaskManager.ParamFinishCountryTask();
			p.isBenguo = false;
			NetCustom nc = new NetCustom();
			nc.customObj = p;
			nc.customDelegate = del;
			
			TaskManager.Instance().FinishCountryTask(nc);
		}
		
		public void BenguoFinishByMoneyOnClick(){
			int cost = CountryManager.Instance.GetFinishCountryTaskByMoney();
			string msg = LanguageManager.Instance.GetText("CommonLangue","uicoutrytask5");
			BoxManager.intance.CreatNeedEcomTwoBtnBox(msg,ShowEconomyEnum.Ruby,cost.ToString(),LanguageManager.Instance.GetText("CommonLangue","uicoutrytask2"),BenguoFinishByMoneyGoOn,LanguageManager.Instance.GetText("CommonLangue","uicoutrytask6"));
		}
		
		/// <summary>
		/// Deliver times are checked before the balance, so a player short on both sees only the
		/// deliver-times message.
		/// </summary>
		public void BenguoFinishByMoneyGoOn(bool ok){
			if(!ok)	return;
			if(!CheckBenguoJiaofuTimes())	return;
			if(!CheckFinishTaskMoney())	return;
			
			
			LogicDelegate del = delegate(int code,object obj,object data){
				FreshBenguoTask();
			};
			TaskManager.ParamFinishCountryTaskByMoney p = new TaskManager.ParamFinishCountryTaskByMoney();
			p.isBenguo = true;
			NetCustom nc = new NetCustom();
			nc.customObj = p;
			nc.customDelegate = del;
			
			TaskManager.Instance().FinishCountryTaskByMoney(nc);
		}
		
		public void DiguoFinishByMoneyOnClick(){
			int cost = CountryManager.Instance.GetFinishCountryTaskByMoney();
			string msg = LanguageManager.Instance.GetText("CommonLangue","uicoutrytask5");
			BoxManager.intance.CreatNeedEcomTwoBtnBox(msg,ShowEconomyEnum.Ruby,cost.ToString(),LanguageManager.Instance.GetText("CommonLangue","uicoutrytask2"),DiguoFinishByMoneyGoOn,LanguageManager.Instance.GetText("CommonLangue","uicoutrytask6"));
		}
		
		/// <summary>
		/// Same order as BenguoFinishByMoneyGoOn: confirm, then deliver times, then rubies, then
		/// the request with isBenguo false.
		/// </summary>
		public void DiguoFinishByMoneyGoOn(bool ok){
			if(!ok)	return;
			if(!CheckDiguoJiaofuTimes())	return;
			if(!CheckFinishTaskMoney())	return;
			
			
			LogicDelegate del = delegate(int code,object obj,object data){
				FreshDiguoTask();
			};
			TaskManager.ParamFinishCountryTaskByMoney p = new TaskManager.ParamFinishCountryTaskByMoney();
			p.isBenguo = false;
			NetCustom nc = new NetCustom();
			nc.customObj = p;
			nc.customDelegate = del;
			
			TaskManager.Instance().FinishCountryTaskByMoney(nc);
		}
		
		/// <summary>
		/// Closes the pages above the bottom one and then guides to the task by id.
		/// </summary>
		public void BenguoGoOnClick(){
			m_ownerPage.ClosePagesRetainBottom();
			TaskManager.Instance().GuideTask(TaskManager.Instance().m_benguoTask.taskId);
		}
		
		public void DiguoGoOnClick(){
			int tid = TaskManager.Instance().m_diguoTask.taskId;
			DictTaskTarget.Model target = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(tid);
			// For target type 10 with a non-empty guideText, that text is shown and the page stays
			// open instead of guiding.
			if(target.targetType == 10){
				DictTaskTargetType.Model type = DictDataManager.Instance.dictTaskTargetType.GetModel(target.targetType);
				if(type.guideText != null && type.guideText.Length > 0){
					BoxManager.intance.CreatPopMsgBox(type.guideText);
					return ;
				}
			}
			m_ownerPage.ClosePagesRetainBottom();
			TaskManager.Instance().GuideTask(TaskManager.Instance().m_diguoTask.taskId);
		}
		
		/// <summary>
		/// Compares the player's Ruby against the current five-star cost. On shortfall it pops
		/// uicoutrytask7 and returns false.
		/// </summary>
		public bool CheckStarUpMoney(){
			int cost = CountryManager.Instance.GetCoutryTaskFiveStarCost();
			if(!UserManager.Instance.CheckCurPlayerEconomySufficient(EconomyEnum.Ruby,cost)){
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue","uicoutrytask7"));
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Same check as CheckStarUpMoney but against the finish-by-money cost. It uses the same
		/// message key.
		/// </summary>
		public bool CheckFinishTaskMoney(){
			int cost = CountryManager.Instance.GetFinishCountryTaskByMoney();
			if(!UserManager.Instance.CheckCurPlayerEconomySufficient(EconomyEnum.Ruby,cost)){
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue","uicoutrytask7"));
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Zero or negative deliver times block the action with uicoutrytask8.
		/// </summary>
		public bool CheckBenguoJiaofuTimes(){
			
			int times = TaskManager.Instance().m_benguoDeliverTimes;
			
			if(times <= 0){
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue","uicoutrytask8"));
				return false;
			}
			
			return true;
		}
		
		public bool CheckDiguoJiaofuTimes(){
			
			int times = TaskManager.Instance().m_diguoDeliverTimes;
			
			if(times <= 0){
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue","uicoutrytask8"));
				return false;
			}
			
			return true;
		}
	}
}
