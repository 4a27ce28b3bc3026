/*
 * Holds the client-side state for a country war battle behind a lazily created singleton: war
 * flags keyed by id, our side's weapon, skill cooldowns and king-command throttling. OnEnterBattle
 * must run first. It registers the packet callbacks for flag info and weapon use, and it reads the
 * weapon radius, sing time and cooldown plus the title skill cooldown from config tables.
 * OnLeaveBattle unregisters those callbacks. Flag packets merge into m_flagDict, raise a scene
 * event when a flag changes country, and then notify m_flagUpdateCb. Weapon and skill actions send
 * socket messages and switch the player's animation state, with disable flags set on send and
 * cleared when server data comes back.
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
	public class GuoZhanMgr
	{
		/// <summary>
		/// Backing instance for Inst; after Release nulls it, the next Inst call builds a fresh
		/// manager with all fields back at their defaults.
		/// </summary>
		private static GuoZhanMgr s_inst;

		public Dictionary<int, SceneWarFlag> m_flagDict = new Dictionary<int, SceneWarFlag>();
		public int m_attackCountryId;
		/// <summary>
		/// This value and m_weaponCD keep their defaults until OnEnterBattle reads the config
		/// tables.
		/// </summary>
		public float m_weaponDistance = 99999;
		public float m_weaponSingTime = 0f;
		/// <summary>
		/// Replaced only when the weapon's hero has at least one skill in dictHeroSkill.
		/// </summary>
		public float m_weaponCD = 99999;
		/// <summary>
		/// Kept at 120 unless the player has a title whose official skill model exists.
		/// </summary>
		public float m_skillCD = 120;
		private long m_lastKingCommandTime = 0;

		public long m_startTime;
		public long m_endTime;
		public bool m_isCreateTime = false;

		public UII_GuoZhanBtns m_guoZhanBtns;

		public Void_String m_kingCommandCallback;
		public long m_lastCommandTime;//因为对方玩家可以发生，所以不能用上面的，必须单独做限制（对方玩家在适配中现在看不到）
		public Void_Void m_flagUpdateCb;
		public SceneWarWeapon m_ourWeaponData;
		public bool m_weaponDisable = false;
		bool m_isFixingWeapon = false;

		public CountryWarData m_warData;

		public static GuoZhanMgr Inst
		{
			get
			{
				if (s_inst == null)
				{
                    s_inst = new GuoZhanMgr();
				}

				return s_inst;
			}
		}

		/// <summary>
		/// Destory only clears the title skill info, but dropping the instance also discards
		/// m_flagDict, the weapon data and the timers.
		/// </summary>
		public static void Release()
		{
		    if (s_inst != null)
		    {
		        s_inst.Destory();
		    }
		    
			s_inst = null;
		}

		private void Destory()
		{
			m_guozhanSkillInfo = null;
		}

		bool m_isOpenGuozhanSkill = true;
		
		public bool GuoZhanFluencyMode
		{
			get;
			set;
		}

		/// <summary>
		/// m_attackCountryId is public and is never assigned in this class, so it must be set
		/// before OnEnterBattle picks the weapon.
		/// </summary>
		public bool IsOurAttacker()
		{
			return (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == m_attackCountryId;
		}

		public void OnEnterBattle()
		{
			GuoZhanFluencyMode = BaseSetDataManager.Instance.IsGuoZhanFluencyMode;

			SCWarFlagInfoHandler.s_callback = OnFlagInfoUpdate;
			SCWarUseWeaponHandler.s_callback = OnUseWeapon;

			// float.Parse throws if a config value is not numeric, which leaves the remaining
			// fields unset.
			m_weaponDistance = float.Parse(DictDataManager.Instance.dictCountryWarConfig.GetModel((int)DictCountryWarConfigEnum.WeaponUseRadius).nameValue);
			m_weaponSingTime = float.Parse(DictDataManager.Instance.dictCountryWarConfig.GetModel((int)DictCountryWarConfigEnum.WeaponUseSingTime).nameValue);
			// The attacking side reads OffWeapon and the defending side reads DefWeapon; the
			// cooldown then comes from that weapon hero's first skill only.
			int weaponId = IsOurAttacker() ? (int)DictCountryWarWeaponEnum.OffWeapon : (int)DictCountryWarWeaponEnum.DefWeapon;
			int heroId = DictDataManager.Instance.dictCountryWarWeapon.GetModel(weaponId).heroId;
			List<DictHeroSkill.Model> skillInfos = DictDataManager.Instance.dictHeroSkill.GetList_heroId(heroId);
			if (skillInfos.Count > 0)
			{
				m_weaponCD = (float)skillInfos[0].cdTime;
			}

		    DictCountryTitleEnum title = UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle;
		    // With no title the lookup is skipped; when there is a title, tmodel is used without a
		    // null check.
		    if (title != DictCountryTitleEnum.NONE)
		    {
                DictCountryTitle.Model tmodel = DictDataManager.Instance.dictCountryTitle.GetModel((int)title);
                DictOfficialsSkill.Model model = DictDataManager.Instance.dictOfficialsSkill.GetModel(tmodel.countryWarAddSkillId);
                if (model != null)
                {
                    m_skillCD = (float)model.cdTime;
                }
		    }
		}

		/// <summary>
		/// m_flagDict is not cleared here, so flags from this battle stay until Release or until
		/// later updates overwrite them.
		/// </summary>
		public void OnLeaveBattle()
		{
			SCWarFlagInfoHandler.s_callback = null;
            SCWarUseWeaponHandler.s_callback = null;
			m_ourWeaponData = null;
		}

		/// <summary>
		/// Expects an SCWarFlagInfo packet. A new flag id is added without any event. A known id
		/// raises a change event only when the country differs. For example, flag 5 stored with
		/// country 1 and received with country 2 calls OnFlagCountryChange(5, 1, 2) and then stores
		/// the new data. m_flagUpdateCb fires once per packet, after all flags are merged.
		/// </summary>
		public void OnFlagInfoUpdate(object ipacket)
		{
			SCWarFlagInfo sob = ipacket as SCWarFlagInfo;
			foreach (SceneWarFlag item in sob.warFlags)
			{
				if (!m_flagDict.ContainsKey(item.flagId))
				{
				    m_flagDict.Add(item.flagId, item);
				}
				else
				{
				    SceneWarFlag old = m_flagDict[item.flagId];
				    if (old.country != item.country)
				    {
				        OnFlagCountryChange(item.flagId, old.country, item.country);
				    }
				    m_flagDict[item.flagId] = item;
				}
			}
		    if (m_flagUpdateCb != null)
		    {
		        m_flagUpdateCb();
		    }
		}

		public void OnFlagCountryChange(int flagId, int oldCountry, int newCountry)
		{
			LogFact.Inst().LogMsg("FlagChange " + flagId + " country " + newCountry);

			SEvt_Country_FlagChange evt = new SEvt_Country_FlagChange();
			evt.oldCountryId = oldCountry;
			evt.countryId = newCountry;
			evt.flagId = flagId;
			SceneEventManager.SendEvent(evt);
		}

		/// <summary>
		/// Linear scan over the values that returns the first flag with a matching guid, or null.
		/// </summary>
		public SceneWarFlag GetFlagByGUID(long guid)
		{
			foreach (var item in m_flagDict.Values)
			{
				if (item.guid == guid)
				{
					return item;
				}
			}

			return null;
		}

		public SceneWarFlag GetFlagById(int flagId)
		{
			if (m_flagDict != null && m_flagDict.ContainsKey(flagId))
			{
				return m_flagDict[flagId];
			}

			return null;
		}


		//派兵令相关
		public void OnWeaponAppear(SceneWarWeapon data)
		{
			if (data.country == (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType)
			{
				m_ourWeaponData = data;
			}
		}

		/// <summary>
		/// WeaponInfoChange must see the previous data before it is overwritten, otherwise the end
		/// of a repair would go undetected. Updates for our country also re-enable the weapon after
		/// UseWeapon.
		/// </summary>
		public void OnWeaponUpdate(SceneWarWeapon data)
		{
			if (data.country == (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType)
			{
				WeaponInfoChange(m_ourWeaponData,data);
				m_ourWeaponData = data;
				m_weaponDisable = false;
			}
		}

		void WeaponInfoChange(SceneWarWeapon oldWeapon,SceneWarWeapon newWeapon)
		{
			if(oldWeapon == null)
				return;
			if(newWeapon == null)
				return;
			// A weapon going from broken to not broken ends the local repair state.
			if(oldWeapon.isBroken == true && newWeapon.isBroken == false)
			{
				OnStopRepair();
			}
		}

		/// <summary>
		/// Does nothing without our weapon data. Otherwise it sends the use request, switches the
		/// player to the collect state and shows a progress bar lasting m_weaponSingTime, whose
		/// callback SingOver returns the player to idle. m_weaponDisable stays true until
		/// OnWeaponUpdate arrives for our country.
		/// </summary>
		public void UseWeapon()
		{
			if (Inst.m_ourWeaponData == null)
			{
				return;
			}

			CSWarUseWeapon sendData = new CSWarUseWeapon();
			sendData.useTime = ServerTimerTool.ServerUtcNow;
			sendData.weaponGuid = Inst.m_ourWeaponData.guid;
			MainSocketController.Instance.Send(OpDefine.CSWarUseWeapon, sendData);

			SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchCollect();

			//首先创建一个读条
			BattleUIGeneralProgress ui = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress) as BattleUIGeneralProgress;
			ui.SetProgressTime(Inst.m_weaponSingTime);
			ui.Show();
			ui.m_callBack = SingOver;

			m_weaponDisable = true;
			LogFact.Inst().LogMsg("Use Weapon  Send Message ! ");
		}

		public void SingOver(BattleUIBase uibase)
		{
			SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchIdle();
		}

		public void OnUseWeapon(object ipacket)
		{
		}

		/// <summary>
		/// m_isFixingWeapon and the collect state are cleared by OnStopRepair, reached either from
		/// OnReceiveRepair or from a weapon update that shows the weapon no longer broken.
		/// </summary>
		public void RepairWeapon()
		{
			m_isFixingWeapon = true;
			SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchCollect();
			CSWarFixWeapon sendData = new CSWarFixWeapon();
			MainSocketController.Instance.Send(OpDefine.CSWarFixWeapon, sendData);
		}

		public void OnReceiveRepair(object ipacket)
		{
			OnStopRepair();
		}

		void OnStopRepair()
		{
			m_isFixingWeapon = false;
			SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchIdle();
		}

		/////////////////////////////////////////////秘术
		public long m_lastUseSkillTime;
		public bool m_skillDisable;
		/// <summary>
		/// Sends the same operation as UseGuozhanSkill but skips its info check; m_skillDisable
		/// stays true until OnReceiveUseSkill.
		/// </summary>
		public void UseSkill()
		{
			CSWarGuanYuanSkillOperation sendData = new CSWarGuanYuanSkillOperation();
			MainSocketController.Instance.Send(OpDefine.CSWarGuanYuanSkillOperation, sendData);
			LogFact.Inst().LogMsg("Use GuanYuan SKill  Send Message ! ");
			m_skillDisable = true;
		}
		
		/// <summary>
		/// Stores the server's operation time as the last use and re-enables the skill.
		/// </summary>
		public void OnReceiveUseSkill(object ipacket)
		{
			LogFact.Inst().LogMsg("Use GuanYuan SKill  Receive Message ! ");
			SCWarGuanYuanSkillOperation sendData = ipacket as SCWarGuanYuanSkillOperation;
			m_lastUseSkillTime = sendData.skillOperationTime;
			m_skillDisable = false;
		}


		//职级秘籍相关

		private GuoZhanSkillInfo m_guozhanSkillInfo = null;

		public GuoZhanSkillInfo GuoZhanSkillInfo
		{
			get
			{
				return m_guozhanSkillInfo;
			}
		}

		public bool IsOpenGuozhanSkill
		{
			get
			{
				return m_isOpenGuozhanSkill;
			}
			set
			{
				m_isOpenGuozhanSkill = value;
			}
		}


		//CD
		public long GuoZhanSkillCoolTime
		{
			// Remaining cooldown clamped at zero. For example, nextUseTime 5000 with a current
			// time of 3000 gives 2000, and a current time of 6000 gives 0. With no skill info the
			// result is 0.
			get
			{
				long currServerTimer = ServerTimerTool.ServerUtcNow;
				if (m_guozhanSkillInfo != null)
				{
					long time = m_guozhanSkillInfo.nextUseTime - currServerTimer <= 0 ? 0 : m_guozhanSkillInfo.nextUseTime - currServerTimer;
					return time;
				}

				return 0;
			}
		}


		/// <summary>
		/// Copies the server fields into a new snapshot; a null argument clears it, and
		/// IsCanUseGuozhanSkill then returns 3.
		/// </summary>
		public void UpDateGuozhanSkillInfo(GuanYuanSkillInfo skillinfo)
		{
			if (skillinfo != null)
			{
				m_guozhanSkillInfo = new GuoZhanSkillInfo();
				m_guozhanSkillInfo.guanYuanSkillId = skillinfo.guanYuanSkillId;
				m_guozhanSkillInfo.usedTimes = skillinfo.usedTimes;
				m_guozhanSkillInfo.maxTimes = skillinfo.maxTimes;
				m_guozhanSkillInfo.nextUseConsumeRuby = skillinfo.nextUseConsumeRuby;
				m_guozhanSkillInfo.nextUseTime = skillinfo.nextCanUseTime;
				m_guozhanSkillInfo.skilltotleCDTime = skillinfo.skillCDTime;
			}
			else
			{
				m_guozhanSkillInfo = null;
			}
		}

		public void UseGuozhanSkill()
		{
			if (GuoZhanSkillInfo != null)
			{
				CSWarGuanYuanSkillOperation sendData = new CSWarGuanYuanSkillOperation();
				MainSocketController.Instance.Send(OpDefine.CSWarGuanYuanSkillOperation, sendData);
			}
		}

		/// <summary>
		/// Returns 0 when usable, 1 when all uses are spent, 2 while cooling down and 3 when there
		/// is no skill info; popups appear only when isNeedAttenTion is true. Uses are checked
		/// before time, so usedTimes 3 of maxTimes 3 returns 1 even after the cooldown ends.
		/// </summary>
		public int IsCanUseGuozhanSkill(bool isNeedAttenTion = false)
		{
			if (m_guozhanSkillInfo != null)
			{
				if (m_guozhanSkillInfo.usedTimes >= m_guozhanSkillInfo.maxTimes)
				{
					if (isNeedAttenTion)
					{
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("countrywarSkill", "skillmaxtime"));
					}
					return 1;
				}
				else
				{
					//time 当前服务器时间
					long time = ServerTimerTool.ServerUtcNow;

					if (time < m_guozhanSkillInfo.nextUseTime)
					{
						if (isNeedAttenTion)
						{
							BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("countrywarSkill", "skillcd"));
						}
						return 2;
					}
					return 0;
				}
			}
			else
			{
				if (isNeedAttenTion)
				{
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("countrywarSkill", "noskill"));
				}

				return 3;
			}
		}

		/// <summary>
		/// Throttles sends. With a last send at 10000, a call at 12000 (gap 2000) is rejected with
		/// a popup and leaves the timestamp unchanged, while a call at 13000 goes through. A last
		/// time of 0 always allows the send.
		/// </summary>
		public void SendKingCommand(int commandId)
		{
			if (m_lastKingCommandTime > 0 && ServerTimerTool.ServerUtcNow - m_lastKingCommandTime < 3000)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("countryWar", "commandTooFast"));
				return;
			}
			m_lastKingCommandTime = ServerTimerTool.ServerUtcNow;
			CSCountryWarKingCommand csMsg = new CSCountryWarKingCommand();
			csMsg.commandId = commandId;
			MainSocketController.Instance.Send(OpDefine.CSCountryWarKingCommand, csMsg);
			m_lastCommandTime = ServerTimerTool.ServerUtcNow;
		}

		/// <summary>
		/// Unknown command ids are ignored. countryDesc stays empty for countries other than Qi and
		/// Jin, and the format receives country, king name and command text in that order.
		/// </summary>
		public void RecvKingCommand(SCCountryWarKingCommand msg)
		{
			DictCountryWarKingCommand.Model model = GetKingCommandData(msg.commandId);
			if (model != null)
			{
				string countryDesc = string.Empty;
				if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
				{
					countryDesc = LanguageManager.Instance.GetText("rank", "countryQi");
				}
				else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
				{
					countryDesc = LanguageManager.Instance.GetText("rank", "countryJin");
				}

				string reStr = string.Format(LanguageManager.Instance.GetText("countryWar", "kingCommandForm"), countryDesc, msg.kingName, model.commandDesc);
				BoxManager.intance.CreatPopMsgBoxWithTime(reStr, 2, 2);
				if (m_kingCommandCallback != null)
				{
					m_kingCommandCallback(reStr);
				}
			}
		}

		/// <summary>
		/// Returns the first command in dictionary enumeration order that matches both side and
		/// office id, or null.
		/// </summary>
		public DictCountryWarKingCommand.Model GetKingCommandData(int side, int pos)
		{
			Dictionary<int, DictCountryWarKingCommand.Model>.Enumerator itor = DictDataManager.Instance.dictCountryWarKingCommand.Dict.GetEnumerator();
			while (itor.MoveNext())
			{
				if (itor.Current.Value.enemyAndUs == side && itor.Current.Value.officeId == pos)
				{
					return itor.Current.Value;
				}
			}

			return null;
		}

		public DictCountryWarKingCommand.Model GetKingCommandData(int id)
		{
			DictCountryWarKingCommand.Model model = DictDataManager.Instance.dictCountryWarKingCommand.GetModel(id);
			return model;
		}


		/// <summary>
		/// Result values that match no case produce an empty string.
		/// </summary>
		public string GetResultStr(int result)
		{
			GuoZhanResult r = (GuoZhanResult)result;

			switch (r)
			{
				case GuoZhanResult.PIN:
					return LanguageManager.Instance.GetText("countryWar", "resultType1");
				case GuoZhanResult.DASHENG:
					return LanguageManager.Instance.GetText("countryWar", "resultType2");
				case GuoZhanResult.XIANSHENG:
					return LanguageManager.Instance.GetText("countryWar", "resultType3");
				case GuoZhanResult.XIBAI:
					return LanguageManager.Instance.GetText("countryWar", "resultType4");
				case GuoZhanResult.WANBAI:
					return LanguageManager.Instance.GetText("countryWar", "resultType5");
				default:
					return string.Empty;
			}
		}

	}

	/// <summary>
	/// Snapshot of GuanYuanSkillInfo, where nextUseTime is copied from nextCanUseTime and compared
	/// against ServerTimerTool.ServerUtcNow.
	/// </summary>
	public class GuoZhanSkillInfo
	{
		public int guanYuanSkillId;
		public int usedTimes;
		public int maxTimes;
		public int nextUseConsumeRuby;
		public long nextUseTime;
		public int skilltotleCDTime;
	}
}
