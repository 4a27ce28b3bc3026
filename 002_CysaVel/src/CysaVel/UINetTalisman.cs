/*
 * Base behaviour for the talisman tab contents that wraps each talisman server operation as a
 * pair: a Send method builds the request body and sends it over HTTP through NetManager, and a
 * private response handler parses the matching reply. Most handlers convert the reply's talisman
 * info into a TalismanData and pass it to an empty virtual hook, which a subclass overrides to
 * refresh its view. The level-up handler, and the save handlers for rebuild and replace, also pass
 * the talisman to TalismanManager.UpdateHeroAttributeWithEquipTalisman after the hook runs. Each
 * handler logs an error when the request reports failure.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
	public class UINetTalisman : MonoBehaviour
	{
		/// <summary>
		/// The hooks are empty here, so a subclass that does not override one ignores that reply;
		/// each runs on the response path only after the reply body has been parsed.
		/// </summary>
		protected virtual void OnEuipTalismanCallback(TalismanData talisman, long unequipTalismanId)
		{
			
		}
		
		protected virtual void OnUnEuipTalismanCallback(TalismanData talisman)
		{
			
		}
		
		protected virtual void OnSmashTalismanCallback(long talismanId)
		{
			
		}
		
		protected virtual void OnRepairCallback(long talismanId,int durability)
		{
			
		}
		
		protected virtual void OnRebuildCallback(TalismanData talisman)
		{
			
		}
		
		protected virtual void OnRebuildSaveCallback(TalismanData talisman)
		{
			
		}
		
		protected virtual void OnReplaceCallback(TalismanData talisman)
		{
			
		}
		
		protected virtual void OnReplaceSaveCallback(TalismanData talisman)
		{
			
		}
		
		protected virtual void OnAdvanceCallback(TalismanData talisman,List<long> talismanIds)
		{
			
		}

        protected virtual void OnResetCallback(TalismanData talisman)
        {

        }

        protected virtual void OnAutoResetCallback(TalismanData talisman)
        {

        }

        protected virtual void OnSaveResetCallback(TalismanData talisman)
        {

        }

		
		#region equip 
		protected void SendHttpRequestEquip(int heroId, long talismanId)
		{
			CSEquipTalisman body = new CSEquipTalisman();
			body.heroId = heroId;
			body.talismanId = talismanId;
			// Every request in this class is sent with the same arguments after the callback, so
			// the handlers differ only in which reply type they parse.
			NetManager.Instance.SendHttp(OpDefine.CSEquipTalisman, body, OnEuipResponse, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		/// <summary>
		/// The error log is reached both when the request fails and when the body does not parse as
		/// SCEquipTalisman; only the success path returns early.
		/// </summary>
		private void OnEuipResponse(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCEquipTalisman scProto = (SCEquipTalisman)receiveData.GetPacketBody(OpDefine.SCEquipTalisman);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("装备成功！宝物id：" + scProto.talismanInfo.talismanId);
					TalismanData talsman = TalismanData.GetTalismanData(scProto.talismanInfo);
					// The reply's unequipTalismanId is passed through unchanged next to the
					// converted talisman.
					OnEuipTalismanCallback(talsman, scProto.unequipTalismanId);
					return;
				}
			}
			LogFact.Inst().LogError("装备失败！");
		}
		#endregion
		
		#region unequip
		protected void SendHttpRequestUnequip(int heroId)
		{
			CSUnequipTalisman body = new CSUnequipTalisman();
			body.heroId = heroId;
			NetManager.Instance.SendHttp(OpDefine.CSUnequipTalisman, body, OnUnequipResponse, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnUnequipResponse(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCUnequipTalisman scProto = (SCUnequipTalisman)receiveData.GetPacketBody(OpDefine.SCUnequipTalisman);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("装备卸下成功！宝物id：" + scProto.talismanInfo.talismanId);
					TalismanData talsman = TalismanData.GetTalismanData(scProto.talismanInfo);
					OnUnEuipTalismanCallback(talsman);
					return;
				}
			}
			LogFact.Inst().LogError("装备卸下失败！");
		}
		#endregion
		
		#region smash
		protected void SendHttpRequestSmash(long talismanId)
		{
			CSDecomposeTalisman body = new CSDecomposeTalisman();
			body.talismanId = talismanId;
			NetManager.Instance.SendHttp(OpDefine.CSDecomposeTalisman, body, OnSmashResponse, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnSmashResponse(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCDecomposeTalisman scProto = (SCDecomposeTalisman)receiveData.GetPacketBody(OpDefine.SCDecomposeTalisman);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("分解宝物成功！宝物id：" + scProto.talismanId);
					// The rewards dialog is created before the hook runs, and the hook receives
					// only the decomposed talisman's id.
					List<Reward> rewardList = Reward.GenrateRewardList(scProto.itemList);//itmList是modle类型，获取奖励通用显示
					BoxManager.intance.CreatGetRewardPage(rewardList);//获得奖励面板
					OnSmashTalismanCallback(scProto.talismanId);
					return;
				}
			}
			LogFact.Inst().LogError("分解宝物失败！");
		}
		#endregion
		
		#region GetComposeInfo
		/// <summary>
		/// The compose list is fetched from the server only while the cache is empty: if
		/// TalismanManager already holds entries, the compound page opens at once, otherwise
		/// CSGetComposeList is sent and the page opens from ComposeListCallback.
		/// </summary>
		protected void GetComposeInfo()
		{
			if(TalismanManager.Instance.composeList.Count != 0)
			{
				LogFact.Inst().LogMsg("读取本地缓存");
				UIPageManager.Instance.OpenPage("Talisman/UITalismanCompoundPage", string.Empty, true); 
			}
			else
			{
				CSGetComposeList body = new CSGetComposeList();
				NetManager.Instance.SendHttp(OpDefine.CSGetComposeList, body, ComposeListCallback, null, true, true, NetManager.SEND_TYR_COUNT);
			}
		}
		
		private void ComposeListCallback(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
			{
				SCGetComposeList scProto = (SCGetComposeList)receiveData.GetPacketBody(OpDefine.SCGetComposeList);
				if(scProto != null)
				{
					// The cache is replaced before the page opens, because UITalismanCompoundPage
					// builds its list from TalismanManager.Instance.composeList in Start.
					TalismanManager.Instance.composeList = TalismanComposeInfo.GetList(scProto.composeInfos);
					UIPageManager.Instance.OpenPage("Talisman/UITalismanCompoundPage", string.Empty, true);
					return;
				}
			}
			else
			{
				// Only a failed request is logged here; a successful reply with no parsable body
				// returns without opening the page.
				LogFact.Inst().LogError("获取信息失败！");
			}
		}
		#endregion
        
        #region Repair
		protected void SendHttpRequestRepair(long talismanId)
		{
			CSRepairTalisman body = new CSRepairTalisman();
			body.talismanId = talismanId;
			NetManager.Instance.SendHttp(OpDefine.CSRepairTalisman, body, OnRepair, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnRepair(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCRepairTalisman scProto = (SCRepairTalisman)receiveData.GetPacketBody(OpDefine.SCRepairTalisman);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("修理宝物成功！宝物id：" + scProto.talismanId);
					// Repair hands the hook just the id and the new durability, not a full
					// TalismanData.
					OnRepairCallback(scProto.talismanId, scProto.durability);
					return;
				}
			}
			LogFact.Inst().LogError("修理宝物失败！");
		}
		#endregion
		
		#region ReBuild
		/// <summary>
		/// isAuto fills isAutoSpendRuby; the replace, level-up, reset and auto reset requests carry
		/// the same flag.
		/// </summary>
		protected void SendHttpRequestRebuild(long talismanId, bool isAuto)
		{
			CSResetTalismanBasicAttr body = new CSResetTalismanBasicAttr();
			body.talismanId = talismanId;
			body.isAutoSpendRuby = isAuto;
			NetManager.Instance.SendHttp(OpDefine.CSResetTalismanBasicAttr, body, OnReBuild, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnReBuild(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCResetTalismanBasicAttr scProto = (SCResetTalismanBasicAttr)receiveData.GetPacketBody(OpDefine.SCResetTalismanBasicAttr);
				if(scProto != null)
				{
					TalismanData talisman =TalismanData.GetTalismanData(scProto.talismanInfo);
					// When GetTalismanData yields null, the handler returns without calling the
					// hook and without logging.
					if(talisman != null)
					{
						OnRebuildCallback(TalismanData.GetTalismanData(scProto.talismanInfo));
					}
					return;
				}
			}
			LogFact.Inst().LogError("重铸宝物失败！");
		}
		#endregion
		
		#region ReBuildSave
		/// <summary>
		/// Unlike OnReBuild, the save handler both calls its hook and passes the talisman to
		/// TalismanManager with false as the second argument, hook first.
		/// </summary>
		protected void SendHttpRequestRebuildSave(long talismanId)
		{
			CSSaveTalismanBasicAttrResetResult body = new CSSaveTalismanBasicAttrResetResult();
			body.talismanId = talismanId;
			NetManager.Instance.SendHttp(OpDefine.CSSaveTalismanBasicAttrResetResult, body, OnReBuildSave, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnReBuildSave(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCSaveTalismanBasicAttrResetResult scProto = (SCSaveTalismanBasicAttrResetResult)receiveData.GetPacketBody(OpDefine.SCSaveTalismanBasicAttrResetResult);
				if(scProto != null)
				{
					TalismanData talisman =TalismanData.GetTalismanData(scProto.talismanInfo);
					if(talisman != null)
					{
						OnRebuildSaveCallback(talisman);
						TalismanManager.Instance.UpdateHeroAttributeWithEquipTalisman(talisman, false);
					}
					return;
				}
			}
			LogFact.Inst().LogError("保存重铸属性失败！");
		}
		#endregion
		
		#region Replace
		/// <summary>
		/// Same shape as rebuild: this request's handler only calls OnReplaceCallback, while
		/// SendHttpRequestReplaceSave's handler also updates TalismanManager.
		/// </summary>
		protected void SendHttpRequestReplace (long talismanId, bool isAuto)
		{
			CSReplaceTalismanFixedAndRandomAttr body = new CSReplaceTalismanFixedAndRandomAttr();
			body.talismanId = talismanId;
			body.isAutoSpendRuby = isAuto;
			NetManager.Instance.SendHttp(OpDefine.CSReplaceTalismanFixedAndRandomAttr, body, OnRePlace, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnRePlace(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCReplaceTalismanFixedAndRandomAttr scProto = (SCReplaceTalismanFixedAndRandomAttr)receiveData.GetPacketBody(OpDefine.SCReplaceTalismanFixedAndRandomAttr);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("宝物置换成功！");
					TalismanData talisman = TalismanData.GetTalismanData(scProto.talismanInfo);	
					OnReplaceCallback(talisman);
					return;
				}
			}
			LogFact.Inst().LogError("置换宝物失败！");
		}
		#endregion
		
		#region ReplaceSave
		protected void SendHttpRequestReplaceSave (long talismanId)
		{
			CSSaveTalismanFixedAndRandomAttrReplaceResult body = new CSSaveTalismanFixedAndRandomAttrReplaceResult();
			body.talismanId = talismanId;
			NetManager.Instance.SendHttp(OpDefine.CSSaveTalismanFixedAndRandomAttrReplaceResult, body, OnReplaceSave, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnReplaceSave(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCSaveTalismanFixedAndRandomAttrReplaceResult scProto = (SCSaveTalismanFixedAndRandomAttrReplaceResult)receiveData.GetPacketBody(OpDefine.SCSaveTalismanFixedAndRandomAttrReplaceResult);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("宝物置换结果保存成功！");	
					TalismanData talisman = TalismanData.GetTalismanData(scProto.talismanInfo);
					OnReplaceSaveCallback(talisman);
					TalismanManager.Instance.UpdateHeroAttributeWithEquipTalisman(talisman, false);
					return;
				}
			}
			LogFact.Inst().LogError("保存置换结果属性失败！");
		}
		#endregion
		
		#region Advance
		/// <summary>
		/// Each id in list is copied into the body's repeated talismanIds field in order; an empty
		/// list sends none, and a null list throws in the foreach before anything is sent.
		/// </summary>
		protected void SendHttpRequestAdvance (long talismanId, List<long> list, bool isAuto)
		{
			CSLevelupTalisman body = new CSLevelupTalisman();
			body.talismanId = talismanId;
			foreach(long val in list)
			{
				body.talismanIds.Add(val);
			}
			body.isAutoSpendRuby = isAuto;
			NetManager.Instance.SendHttp(OpDefine.CSLevelupTalisman, body, OnAdvance, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnAdvance(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCLevelupTalisman scProto = (SCLevelupTalisman)receiveData.GetPacketBody(OpDefine.SCLevelupTalisman);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("宝物进阶成功！");
					TalismanData talisman = TalismanData.GetTalismanData(scProto.talismanInfo);
					// The reply's own talismanIds list is forwarded to the hook as is, not the
					// list that was sent.
					List<long> talismanIds = scProto.talismanIds;			
					OnAdvanceCallback(talisman,talismanIds);
					TalismanManager.Instance.UpdateHeroAttributeWithEquipTalisman(talisman, false);
					return;
				}
			}
			LogFact.Inst().LogError("宝物进阶失败！");
		}
		#endregion

        #region Reset
        /// <summary>
        /// Public, unlike the equip through level-up senders, so callers outside the subclasses can
        /// start a reset.
        /// </summary>
        public void SendHttpRequestResetTalisman(long talismanId, bool isAutoRuby)
        {
            CSResetTalismanFixedAndRandomAttr body = new CSResetTalismanFixedAndRandomAttr();
            body.isAutoSpendRuby = isAutoRuby;
            body.talismanId = talismanId;
            NetManager.Instance.SendHttp(OpDefine.CSResetTalismanFixedAndRandomAttr, body, this.OnResetResponse, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnResetResponse(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
				SCResetTalismanFixedAndRandomAttr scProto = (SCResetTalismanFixedAndRandomAttr)receiveData.GetPacketBody(OpDefine.SCResetTalismanFixedAndRandomAttr);
				if (scProto != null)
				{
					LogFact.Inst().LogMsg("宝物洗炼成功！");
					TalismanData data = TalismanData.GetTalismanData(scProto.talismanInfo);
					OnResetCallback(data);
					return;
				}
            }
            LogFact.Inst().LogError("宝物洗炼失败！");
        }
        #endregion

        #region AutoReset
        /// <summary>
        /// Each int in targetAttList becomes its own TargetOfResetTalismanAttr entry in list order,
        /// e.g. [3, 7] gives two entries with attrId 3 and 7; the List&lt;int&gt; shape matches the
        /// ids that UITalismanConfirmPage's AutoResetAttList delegate hands back on continue.
        /// </summary>
        public void SendHttpRequestAutoResetTalisman(long talismanId, bool isAutoRuby, List<int> targetAttList)
        {
            CSAutoResetTalismanFixedAndRandomAttr body = new CSAutoResetTalismanFixedAndRandomAttr();

            body.talismanId = talismanId;
            body.isAutoSpendRuby = isAutoRuby;
            for (int i = 0; i < targetAttList.Count; i++)
            {
                PB.TargetOfResetTalismanAttr atr = new PB.TargetOfResetTalismanAttr();
                atr.attrId = targetAttList[i];
                body.targetOfResetAttrList.Add(atr);
            }
            NetManager.Instance.SendHttp(OpDefine.CSAutoResetTalismanFixedAndRandomAttr, body, this.OnAutoResetResponse, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnAutoResetResponse(ReceivedPacket receiveData, bool isSucceed)
        {
			NetCustom netCustom = (NetCustom)receiveData.userCustomData;
			if (isSucceed)
			{
				SCAutoResetTalismanFixedAndRandomAttr scProto = (SCAutoResetTalismanFixedAndRandomAttr)receiveData.GetPacketBody(OpDefine.SCAutoResetTalismanFixedAndRandomAttr);
				TalismanData talisman = TalismanData.GetTalismanData(scProto.talismanInfo);
				OnAutoResetCallback(talisman);
				LogFact.Inst().LogMsg("宝物自动洗炼成功！");
				return;
			}
			LogFact.Inst().LogError("宝物自动洗炼失败！");
        }
        #endregion

        #region SaveTalismanReset
        /// <summary>
        /// Saving a reset result only calls OnSaveResetCallback; unlike the rebuild and replace
        /// saves it does not pass the talisman to TalismanManager.
        /// </summary>
        public void SendHttpRequestSaveTalismanReset(long talismanId)
        {
            CSSaveTalismanFixedAndRandomAttrResetResult body = new CSSaveTalismanFixedAndRandomAttrResetResult();

            body.talismanId = talismanId;
            NetManager.Instance.SendHttp(OpDefine.CSSaveTalismanFixedAndRandomAttrResetResult, body, this.OnSaveTalismanResetAttResponse, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnSaveTalismanResetAttResponse(ReceivedPacket receiveData, bool isSucceed)
        {
			NetCustom netCustom = (NetCustom)receiveData.userCustomData;
			if (isSucceed)
			{
				SCSaveTalismanFixedAndRandomAttrResetResult scProto = (SCSaveTalismanFixedAndRandomAttrResetResult)receiveData.GetPacketBody(OpDefine.SCSaveTalismanFixedAndRandomAttrResetResult);
				TalismanData talisman = TalismanData.GetTalismanData(scProto.talismanInfo);
				OnSaveResetCallback(talisman);
				LogFact.Inst().LogMsg("宝物保存成功！");
			}
			else
			{
				LogFact.Inst().LogError("宝物保存失败！");
			}
        }
        #endregion
		
		/// <summary>
		/// All text lookups through this helper use the Talisman table.
		/// </summary>
		protected string GetLanguage(string keyString)
		{
			return LanguageManager.Instance.GetText("Talisman", keyString);
		}

		/// <summary>
		/// UITalisman calls Show on a tab's component each time that tab's toggle changes, once the
		/// content exists.
		/// </summary>
		public virtual void Show()
		{
			
		}
	}
}
