/*
 * Drives the ride screen. It reads the starting tab from the page options, builds the top bars and
 * tab strip, and on each tab change swaps the left and right sub-screens under m_RideLeftScreen
 * and m_RideRightScreen: the skill list with level-up or break info, or the appearance-change
 * screens. When a previous tab exists, the old sub-screens are told to close and the new ones are
 * built 0.3 seconds later by a named coroutine. RefreshData writes the name, power and speed
 * labels and, by default, rebuilds the pooled 3D model under m_RideModel. That model's particle
 * scale is applied on spawn and reversed before it returns to the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using CysaVel;
using CysaVel.UI;
using Battle;

namespace CysaVel.UI
{
	public class UIRidePage : UITabTogglesPage
	{
		/// <summary>
		/// Ride shown by the up and break tabs. It is reassigned from RideManager on open and on
		/// entering those tabs, and the change tab's previews leave it unchanged.
		/// </summary>
		private Ride m_Ride;
		public UILabel m_RideName;
		public UILabel m_RidePower;
		public UILabel m_UseRideTitle;
		public UILabel m_RideMoveCount;

		/// <summary>
		/// Root objects of the sub-screens currently built. The OpenRide methods read their
		/// components to close them before a switch, so they must match the tab in CurToggleIndex.
		/// </summary>
		private GameObject m_RightSc;
		private GameObject m_LeftSc;

		public GameObject m_RideLeftScreen;
		public GameObject m_RideRightScreen;

		public GameObject m_RideModelBtn;
		public GameObject  m_RideModel;
		public UIWidget m_TopBarWg;

		public UIToggle m_UseToggle;
        public GameObject m_Effect;
        public UILabel m_fightPowerLb;
        public UIRedTip m_levelupTip;
        public UIRedTip m_qualityupTip;

		/// <summary>
		/// Current tab. Its int value is the tab index stored in the "type" option, and OnTabChange
		/// sets it before checking module unlocks.
		/// </summary>
		private RideType m_ShowType;

		/// <summary>
		/// Pooled model instance. It is null when none is spawned, which makes DestroyRideModel do
		/// nothing.
		/// </summary>
		private GameObject _rideModel;

		public UITab m_tab;
		public UIWidget m_RideSkillWg;
		public GameObject widget;

        /// <summary>
        /// Values equal the tab indices: 0 level-up, 1 break, 2 appearance change. OnTabChange has
        /// no case for NONE.
        /// </summary>
        public enum RideType
        {
            NONE = -1,
            UP = 0,
            BREAK = 1,
            CHANGE = 2,
        } 

        protected override void DoOpen()
        {
			base.DoOpen();
			PageIsDone = false;
            m_ShowType = RideType.UP;
            // A saved "type" option, written by OnTabChange, reopens the page on the last chosen
            // tab; without it the level-up tab is shown.
            if (m_options.ContainsKey("type")) 
            {
			m_ShowType = (RideType)int.Parse(m_options["type"]);
			}

			Init();
			InitToggles((int)m_ShowType);
			// Makes the next ChangeRideModel defer its particle scaling by one frame.
			m_firstParticleScale = true;
        }

		public override void Close()
		{
			// The model goes back to the pool, with its particle scale reversed, before the base
			// close runs.
			DestroyRideModel();
			base.Close();
		}

		private void Init()
		{
			m_Ride = RideManager.Instance.CurPlayerRide;
			// Setting the toggle to the stored state means OnUseToggleChange sees no difference
			// and sends no request.
			m_UseToggle.value = m_Ride.IsUseRide;
			CreateTopBar();

            m_levelupTip.Init(TipRedShowType.RideLevelUp);
            m_qualityupTip.Init(TipRedShowType.RideQualityUp);

			InitTabCell();
		}

		public void RefreshData(Ride ride , bool isRefreshModel = true)
		{
			m_UseRideTitle.text = LanguageManager.Instance.GetText("ride","useRideTitle");
            m_fightPowerLb.text = LanguageManager.Instance.GetText("ride", "ridePower");
			// Speed is shown as a percentage; for example, a Speed of 0.25 gives "+25%".
			m_RideMoveCount.text = "[E98728FF]"+LanguageManager.Instance.GetText("ride","moveTitle") + "[-] +" + ride.Speed*100 + "%";
			string captial = string.Empty;
			// The count string comes from m_Ride.Quality, while color, name and power come from
			// the ride argument. A quality of 100 or more uses the "hundred" text instead of a
			// counted string.
			if(m_Ride.Quality < 100)
			{
				captial = UICommon.GetCaptialCountString(m_Ride.Quality);
			}
			else
			{
				captial = LanguageManager.Instance.GetText("common","hundred");
			}
			// A CustumeId of 0 shows the ride's own name; any other value takes the name from the
			// costume model.
			if (ride.CustumeId == 0)
			{
				m_RideName.text = "[" + UICommon.GetColorStringByColor((Ride.GetQualityModel(ride.Quality)).color)
					+ "]" + ride.Name.ToString() + captial + LanguageManager.Instance.GetText("common","jie") + "[-]";
			}
			else
			{
				m_RideName.text = "[" + UICommon.GetColorStringByColor((Ride.GetQualityModel(ride.Quality)).color) 
					+ "]" + RideCustume.GetModel(ride.CustumeId).name + captial + LanguageManager.Instance.GetText("common","jie") + "[-]";
			}
			
			m_RidePower.text = "[i]"+ride.FightPower.ToString()+"[-]";
			// Callers that only changed numbers pass false, so the model is not despawned and
			// rebuilt.
			if(isRefreshModel) ChangeRideModel(ride);
		}

		private void CreateTopBar()
        {
			GameObject topBarObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
			PageTopBar bar = topBarObj.GetComponent<PageTopBar>();
			// Both back actions of the page bar close this page.
			bar.Init("zuoqi_txt_zuoqi",this,Close,Close);

			UITools.AddChild(topBarObj,widget);
			bar.SetAnchorByParent();

			//topBar
			GameObject topBarGameObject = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            // Currency bar listing money and ruby, parented under the page bar's m_topbarRoot with
            // automatic depth.
            List<TopBar.TopType> typeList= new List<TopBar.TopType>(){TopBar.TopType.MONEY,TopBar.TopType.RUBY};
            topBarGameObject.GetComponent<TopBar>().Init(typeList, 20, TopBar.ShowType.NORMAL);
			UITools.AddChildAutoDepth(topBarGameObject,bar.m_topbarRoot);
        }

		public void InitTabCell()
		{
			// Tab selection calls OnTabChange; the page works without a tab strip.
			if(m_tab != null)
				m_tab.Init((int)m_ShowType, OnTabChange);
		}

		public override bool OnToggleChangeDoThing( UIToggle to)
		{
            // Any open skill description under m_RideSkillWg is cleared whenever a toggle changes.
            UITools.CleanParentChlid(m_RideSkillWg.gameObject);
			return true;
		}

		/// <summary>
		/// Returns false when break or change is still locked, and the option is saved only for
		/// tabs that open. m_ShowType keeps the requested index even then.
		/// </summary>
		public bool OnTabChange(int index)
		{
            UITools.CleanParentChlid(m_RideSkillWg.gameObject);
			m_ShowType = (RideType)index;
			switch(m_ShowType)
			{
			case RideType.UP:
				OpenRideUp();
				SetOptionValue("type", index.ToString());
				break;
			case RideType.BREAK:
				if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.MOUNT_BREAK))
				{
					OpenRideBreak();
					SetOptionValue("type", index.ToString());
				}
				else
				{
					return false;
				}
				break;
			case RideType.CHANGE:
				if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.MOUNT_UNREAL))
				{
					OpenRideChange();
					SetOptionValue("type", index.ToString());
				}
				else
				{
					return false;	
				}
				break;
			}
			return true;
		}
		
		//左右屏都停止移动后
		private void LeftOrRightScreenStopAni()
		{
			// PageIsDone becomes true 0.3 seconds later, the same delay used when switching
			// screens.
			StartCoroutine(SetGuideConditionPageIsDone());
		}
		
		private IEnumerator SetGuideConditionPageIsDone()
		{
			yield return new WaitForSeconds(0.3f);	
			PageIsDone = true;
		}
		
		#region 打开坐骑界面
		private void OpenRideUp()
		{
            m_UseToggle.gameObject.SetActive(true);

            m_Ride = RideManager.Instance.CurPlayerRide;
            RefreshData(m_Ride);

			if(CurToggleIndex != -1)
			{
				//先把左右表现关闭.
				if(CurToggleIndex == 2) //转换切换坐骑表现
				{
					UIRideChangeLeftScreen leftScreen = m_LeftSc.GetComponent<UIRideChangeLeftScreen>();
					leftScreen.ToDoClose();
					if(m_RightSc != null)
					{
						UIRideChangeRightScreen rightScreen = m_RightSc.GetComponent<UIRideChangeRightScreen>();
						rightScreen.ToDoClose();
					}
				}
				if(CurToggleIndex == 1)
				{
					UIRideSkillList skillList = m_LeftSc.GetComponent<UIRideSkillList>();
					skillList.ToDoClose();
					if(m_RightSc != null)
					{
						UIRideUpInfo upInfo = m_RightSc.GetComponent<UIRideUpInfo>();
						upInfo.ToDoClose();
					}
				}

				// Started by method name, so renaming OpenUp breaks this call at run time without
				// a compile error.
				StartCoroutine("OpenUp");
			}
			else OpenRideUpPage();
		}

		private IEnumerator OpenUp()
		{
			yield return new WaitForSeconds(0.3f);
			OpenRideUpPage();
		}

		private void OpenRideUpPage()
		{

			// Both containers are emptied before building, so leftovers from the previous tab are
			// removed even if they were still closing.
			UITools.CleanParentChlid(m_RideLeftScreen);
			UITools.CleanParentChlid(m_RideRightScreen);
			
			m_LeftSc = UITools.CreatObj("UI/Pages/Ride/UIRideSkillList");
			UIRideSkillList SkillList = m_LeftSc.GetComponent<UIRideSkillList>();
			SkillList.Init(m_Ride);
			UITools.AddChildSafe(SkillList.gameObject,m_RideLeftScreen);

			m_RightSc = UITools.CreatObj("UI/Pages/Ride/UIRideUpInfo");
			UIRideUpInfo RideUpInfo = m_RightSc.GetComponent<UIRideUpInfo>();
			RideUpInfo.Init(m_Ride,UIRideUpInfo.ShowType.Level);
			UITools.AddChild(RideUpInfo.gameObject,m_RideRightScreen);

			//左右屏都停止移动后
			LeftOrRightScreenStopAni();
		}
		#endregion

		#region 打开坐骑突破界面
		private void OpenRideBreak()
		{
            m_UseToggle.gameObject.SetActive(true);

            m_Ride = RideManager.Instance.CurPlayerRide;
            RefreshData(m_Ride);

			if(CurToggleIndex != -1)
			{
				//先把左右表现关闭.
				if(CurToggleIndex == 2) //转换切换坐骑表现
				{
					UIRideChangeLeftScreen leftScreen = m_LeftSc.GetComponent<UIRideChangeLeftScreen>();
					leftScreen.ToDoClose();
					if(m_RightSc != null)
					{
						UIRideChangeRightScreen rightScreen = m_RightSc.GetComponent<UIRideChangeRightScreen>();
						rightScreen.ToDoClose();
					}
				}

				if(CurToggleIndex == 0)
				{
					// GetComponent returns null when the component is missing, so these checks
					// skip screens of another type.
					if(m_LeftSc != null)
					{
						UIRideSkillList skillList = m_LeftSc.GetComponent<UIRideSkillList>();
						if(skillList != null) skillList.ToDoClose();
					}

					if(m_RightSc != null)
					{
						UIRideUpInfo upInfo = m_RightSc.GetComponent<UIRideUpInfo>();
						if(upInfo != null) upInfo.ToDoClose();
					}
				}
				StartCoroutine("OpenBreak");
			}
			else OpenRideBreakPage();
		}

		private IEnumerator OpenBreak()
		{
			yield return new WaitForSeconds(0.3f);
			OpenRideBreakPage();
		}

		private void OpenRideBreakPage()
		{
			UITools.CleanParentChlid(m_RideLeftScreen);
			UITools.CleanParentChlid(m_RideRightScreen);
			
			m_LeftSc = UITools.CreatObj("UI/Pages/Ride/UIRideSkillList");
			UIRideSkillList SkillList = m_LeftSc.GetComponent<UIRideSkillList>();

			m_RightSc = UITools.CreatObj("UI/Pages/Ride/UIRideUpInfo");
			UIRideUpInfo RideUpInfo = m_RightSc.GetComponent<UIRideUpInfo>();
			RideUpInfo.Init(m_Ride,UIRideUpInfo.ShowType.Break);
			
			SkillList.Init(m_Ride);
			UITools.AddChildSafe(SkillList.gameObject,m_RideLeftScreen);
			UITools.AddChild(RideUpInfo.gameObject,m_RideRightScreen);


			//左右屏都停止移动后
			LeftOrRightScreenStopAni();
		}
		#endregion

		#region 打开坐骑转换界面
		private void OpenRideChange()
		{
			m_UseToggle.gameObject.SetActive(false);

			// The use toggle is hidden on this tab. Reselecting tab 2 or opening fresh rebuilds at
			// once; coming from another tab closes its skill list and info first.
			if(CurToggleIndex != 2 && CurToggleIndex != -1)
			{
				if(m_LeftSc != null)
				{
					UIRideSkillList skillList = m_LeftSc.GetComponent<UIRideSkillList>();
					if(skillList != null) skillList.ToDoClose();
				}
				
				if(m_RightSc != null)
				{
					UIRideUpInfo upInfo = m_RightSc.GetComponent<UIRideUpInfo>();
					if(upInfo != null) upInfo.ToDoClose();
				}
				StartCoroutine("OpenChange");
			}
			else OpenRideChangePage();
		}

		private IEnumerator OpenChange()
		{
			yield return new WaitForSeconds(0.3f);
			OpenRideChangePage();
		}

		private void OpenRideChangePage()
		{
			UITools.CleanParentChlid(m_RideLeftScreen);
			UITools.CleanParentChlid(m_RideRightScreen);

			m_LeftSc = UITools.CreatObj("UI/Pages/Ride/UIRideChangeLeftScreen");
			UIRideChangeLeftScreen leftScreen = m_LeftSc.GetComponent<UIRideChangeLeftScreen>();
			// Only the left list is built here; the right screen waits for OnRideChangeToggle.
			leftScreen.Init();
			UITools.AddChildSafe(m_LeftSc.gameObject,m_RideLeftScreen);

			//左右屏都停止移动后
			LeftOrRightScreenStopAni();
		}

		/// <summary>
		/// Rebuilds the right screen for the chosen costume key and previews a ride generated from
		/// m_Ride with that key. m_Ride itself is kept, so the other tabs still show the player's
		/// ride.
		/// </summary>
		public void OnRideChangeToggle(int rideKey)
		{
			UITools.CleanParentChlid(m_RideRightScreen);
				
			m_RightSc = UITools.CreatObj("UI/Pages/Ride/UIRideChangeRightScreen");
			UIRideChangeRightScreen rightScreen = m_RightSc.GetComponent<UIRideChangeRightScreen>();
			UITools.AddChildSafe(m_RightSc.gameObject,m_RideRightScreen);
			rightScreen.Init(rideKey);

			Ride generateRide = RideManager.Instance.GenerateRideForCustumeId(m_Ride, rideKey);
			RefreshData(generateRide);
		}
		#endregion

		#region 模型处理
		/// <summary>
		/// Turns a resource path into a slash-separated path without an extension; for example,
		/// "Models/horse.prefab" becomes "Models/horse".
		/// </summary>
		private string FixPath( string path )
		{
			
			string p = string.Empty;
			p = path.Replace("\\","/");
			string fileName = System.IO.Path.GetFileNameWithoutExtension(p);
			string dir = System.IO.Path.GetDirectoryName(p);
			p = fileName;
			if(!string.IsNullOrEmpty(dir))
			{
				p = dir+"/"+fileName;
			}
			return p;
		}

		public void ChangeRideModel(Ride ride)
		{
			// The old model and any leftover children are removed first, so only one model sits
			// under m_RideModel.
			DestroyRideModel();
			UITools.CleanParentChlid( m_RideModel );
            DictPartUnitRes.Model unitRes = DictDataManager.Instance.dictPartUnitRes.Dict[ride.ResId];
            if (null == unitRes)
			{
				LogFact.Inst().LogError( "配置表中不存在该坐骑信息："+ride.ResId );
				return;
			}
            _rideModel = GameObjectPoolManager.Instance.GetGameObjectDirect(FixPath("Models/" + unitRes.prefab), true);
			if( null == _rideModel )
			{
				LogFact.Inst().LogError("error! load invalid res="+ unitRes.prefab);
				return;
			}
			
			_rideModel.transform.parent = m_RideModel.transform;
			// Height and scale come from the ride data, and the yaw of -20 degrees set below
			// overrides the identity rotation.
			_rideModel.transform.localPosition = new Vector3(0, ride.ResHeight, 0);
			_rideModel.transform.localRotation = Quaternion.identity;
			_rideModel.transform.localScale = Vector3.one * ride.ResScale;
			_rideModel.transform.localEulerAngles = new Vector3(0,-20,0);
			UITools.SetLayer( _rideModel, "UIModel", true  );
			// The animation base name is the prefab name before its first dot; for example,
			// "horse.prefab" gives "horse".
			string[] ss = unitRes.prefab.Split('.');
			string meshStr = ss[0];
			UITools.PlayModelAni(meshStr, _rideModel, WrapMode.Loop, "idle");
			if( null != _rideModel )
			{
				SpinWithMouse rotate = null;
				SkinnedMeshRenderer skinnedMeshRender = _rideModel.GetComponentInChildren<SkinnedMeshRenderer>();
				// Drag rotation is wired only when the model has a skinned mesh. The target and
				// axis lists are reset so only this model turns.
				if( null != skinnedMeshRender )
				{
					if( null == ( rotate = m_RideModelBtn.GetComponent<SpinWithMouse>() ) )
					{
						rotate = m_RideModelBtn.AddComponent<SpinWithMouse>();
					}
					rotate.targets.Clear();
					rotate.axis.Clear();
					rotate.targets.Add( _rideModel.transform );
					rotate.axis.Add( 2 );
				}
			}
			UITools.UpdateDepeth( m_RideModel );

			// The first model after opening waits a frame before its particles are scaled; later
			// models are scaled at once.
			if(m_firstParticleScale)
			{
				m_firstParticleScale = false;
				StartCoroutine(FristDelayedParticleScale());
			}
			else
			{
				ParticleScale();
			}
		}

        public void DestroyRideModel()
		{	
			// The particle scale is reversed while the model is still under m_RideModel, then the
			// instance goes back to the pool.
			if(null != _rideModel)
			{
				ResetScale();
				GameObjectPoolManager.Instance.Unspawn(_rideModel);
				_rideModel = null;
			}

		}
		#endregion

		private bool m_firstParticleScale = true;
		/// <summary>
		/// Factor last applied to the particles; ResetScale replaces it with its reciprocal.
		/// </summary>
		private float _scale = 0.5f;
		IEnumerator FristDelayedParticleScale()
		{
			yield return null;
			ParticleScale();
		}

		private void ParticleScale()
		{
			// The factor is the player's world x scale when one sits under the model root, or 0.5
			// otherwise.
			_scale = 0.5f;
			IMono_Player player = m_RideModel.GetComponentInChildren<IMono_Player>();
			if(player != null)
			{
				_scale = player.gameObject.transform.lossyScale.x;
			}
			ViewTools.ParticleScale(m_RideModel, _scale);
		}

		private void ResetScale()
		{
			// Passes the reciprocal, so 0.5 becomes 2. ParticleScale resets _scale before
			// measuring, so this stored value does not carry over to the next model.
			_scale = 1f/_scale;
			ViewTools.ParticleScale(m_RideModel, _scale);
		}

		#region 设置坐骑使用与否
		public void OnUseToggleChange()
		{
			// Only a real change reaches the server.
			if(m_UseToggle.value != m_Ride.IsUseRide)
				RideManager.Instance.ChangeUseRideState(m_UseToggle.value,CloseUseRideCallBack);
		}

		private void CloseUseRideCallBack(int errorCode, object extraObj, object customObj)
		{
			if(errorCode == 0)
			{
			}
		}

		public void OnCloseSendServer()
		{
			Close();
		}
		#endregion

		public void RreshUpRideSkillListAndShowEffect(int skillId = -1)
		{
			// Searched under the left container, so on the change tab, which has no skill list,
			// nothing happens. The default skillId is -1.
			UIRideSkillList rideSkillList = m_RideLeftScreen.GetComponentInChildren<UIRideSkillList>();
			if(rideSkillList != null)
			{
				rideSkillList.RreshData();
				rideSkillList.ShowEffect(skillId);
			}
		}

		public void RreshUpRideSkillPoint()
		{
			UIRideSkillList rideSkillList = m_RideLeftScreen.GetComponentInChildren<UIRideSkillList>();
			if(rideSkillList != null)
			{
				rideSkillList.RreshSkillPoint();
			}
		}

        public void ShowUpEffect(bool IsLevelUp)
        {
            string str = string.Empty;
            // True plays the level-up sound and effect; false plays the break-through ones.
            if (IsLevelUp)
            {
                GameAudioMgr.Inst.Play("rideLvUp");
                str = "zuoqishengji_fy";
            }
            else
            {
                GameAudioMgr.Inst.Play("rideBreakOut");
                str = "zuoqijinjie_fy";
            }
            GameObject effect = UITools.CreatEffect(str, 3.0f);
            UITools.AddChildSafe(effect, m_Effect);
        }
	}
}
