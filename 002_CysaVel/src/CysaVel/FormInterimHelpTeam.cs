/*
 * Keeps the client-side model of one hero's help-fight bonus: its per-level star data, its
 * star-threshold buffs, its XiaHun threshold buffs, and which owned hero is linked to help it.
 * Level data arrives through Init or the request callbacks. Each callback rebuilds HelpFightLevel,
 * copies its star total and top level into HelpFightStar, updates the equip link, asks the hero to
 * recompute attributes, raises a help-fight change event and then calls the caller's delegate.
 * GetAttribute adds up the ratios of the chosen modules and scales the helper hero's own attribute
 * by that sum. Every per-level and per-threshold value is read from DictDataManager tables, so
 * those tables must be loaded before any of these objects is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
	/// <summary>
	/// One instance per hero. HeroId must be set before any request is sent, because every request
	/// carries it and most callbacks drop replies whose hero id differs from it.
	/// </summary>
	public class HelpFight
	{
        /// <summary>
        /// Static, so every HelpFight shares one value. In this code it is written only by
        /// OnResetHelpFightCallback, from the server's reset reply.
        /// </summary>
        static private long m_resetCDTime=0;
        private       HelpFightLevel        m_level;
        private       HelpFightStar         m_star;
        private       HelpFightXiaHun       m_xiaHun;
        /// <summary>
        /// NONE, BEHELPED when another owned hero helps this one, or HELP_OTHER when this hero
        /// helps another. ChangeEquipHero keeps these states in step on both heroes.
        /// </summary>
        private       EHeroHelpFightState   m_equipState;
        /// <summary>
        /// Id of the hero that helps this one, or 0. A hero in HELP_OTHER state also keeps 0 here,
        /// so the link is recorded only on the helped side.
        /// </summary>
        private       int                   m_equipHeroId;
        private       double                m_fightPower;
        private int m_hId;
        /// <summary>
        /// Static list shared by every instance. GetSumAttributeByModule counts the XiaHun ratio
        /// only for heroes whose HeroId is in this list.
        /// </summary>
        static private List<int> m_xiaHunId = new List<int>();
        public HelpFightLevel Level
		{
			get
			{
                return m_level;
			}
			set
			{
                m_level = value;
			}
        }
        public HelpFightStar Star
        {
            get
            {
                return m_star;
            }
            set
            {
                m_star = value;
            }
        }
        public HelpFightXiaHun XiaHun
        {
            get
            {
                return m_xiaHun;
            }
            set
            {
                m_xiaHun = value;
            }
        }
        public EHeroHelpFightState EquipState
        {
            get
            {
                return m_equipState;
            }
            set
            {
                m_equipState = value;
            }
        }
        public int EquipHeroId
        {
            get
            {
                return m_equipHeroId;
            }
            set
            {
                m_equipHeroId = value;
            }
        }

        static public long ResetCDTime
        {
            get
            {
                return m_resetCDTime;
            }
            set
            {
                m_resetCDTime = value;
            }
        }

        /// <summary>
        /// With no modules given, all three modules are summed. Passing modules narrows the sum:
        /// for example, GetAttribute(Hp, STAR) uses the star ratio alone. The result is zero-valued
        /// unless this hero is currently being helped.
        /// </summary>
        public Attribute GetAttribute(AttributeEnum type, params EHeroHelpFightModule[] modules)
        {
            List<EHeroHelpFightModule> md = new List<EHeroHelpFightModule>();

            if (modules.Length > 0)
            {          
                md.AddRange(modules);                
            }
            else
            {
                md.Add(EHeroHelpFightModule.LEVEL);
                md.Add(EHeroHelpFightModule.STAR);
                md.Add(EHeroHelpFightModule.XIA_HUN);
            }

            Attribute attr = GetSumAttributeByModule(type,md);
            
            return attr;
        }

        static public List<int> XiaHunId
        {
            get
            {
                return m_xiaHunId;
            }            
        }
        /// <summary>
        /// Each part's constructor reads table data, so building a HelpFight requires
        /// DictDataManager to be ready.
        /// </summary>
        public HelpFight() 
        { 
            m_level = new HelpFightLevel();
            m_star = new HelpFightStar();
            m_xiaHun = new HelpFightXiaHun();
            
        }

        /// <summary>
        /// Write-once in practice: the setter stores a value only while the stored id is 0 or less.
        /// Setting 5 and then 7 leaves 5.
        /// </summary>
        public int HeroId
        {
            get
            {
                return m_hId;
            }
            set
            {
                if (m_hId <= 0)
                {
                    m_hId = value;
                }
            }
        }


		/// <summary>
		/// Loads a hero's server snapshot. All levels are replaced through the list overload, and
		/// the helper link is applied only when the snapshot names a positive helper id.
		/// </summary>
		public void Init(InstHeroHelpFightInfo hero)
		{
			RefreshHeroLevelData(hero.heroLevel);
            if (hero.beEquipedHeroId > 0)
            {
                this.ChangeEquipHero(hero.beEquipedHeroId);
            }
            
		}

        /// <summary>
        /// Stores the total that the XiaHun thresholds are compared against.
        /// GetSumAttributeByModule may later overwrite it with 0 for heroes missing from XiaHunId.
        /// </summary>
        public void SetXiaHunAttribute(int totalStar)
        {
            m_xiaHun.TotalStar = totalStar ;
            
        }       
        
        /// <summary>
        /// Gives the share of the helper hero's attribute that this hero gains. The ratios of the
        /// requested modules are added together and passed to GetEquipHeroAttr together with the
        /// helper's Hero object. Every early exit returns the Attribute built from the type alone.
        /// </summary>
        Attribute GetSumAttributeByModule(AttributeEnum attrType, List<EHeroHelpFightModule> modules)
        {
            Attribute attrSum = new Attribute(attrType);
            
            // A hero that is not being helped gets nothing, even if it has levels and stars.
            if (EquipState != EHeroHelpFightState.BEHELPED)
            {
                return attrSum;                
            }
            if (EquipHeroId <= 0)
            {
                LogFact.Inst().LogWarning("The hero id you give me is wrong!!:" + EquipHeroId);
                return attrSum;                
            }
            Hero h = HeroManager.Instance.GetHero(EquipHeroId);
            // The helper must exist in HeroManager and be owned. Otherwise a warning is logged and
            // the empty attribute is returned.
            if (h == null || !h.IsOwn)
            {
                LogFact.Inst().LogWarning("I don't have this Hero:" + EquipHeroId);
                return attrSum;                                
            }
               
            // Example: level ratio 0.05, star ratio 0.02 and XiaHun ratio 0.01 give a sumRatio of
            // 0.08.
            float sumRatio = 0.0f;

            if (modules.Contains(EHeroHelpFightModule.LEVEL))
            {
                sumRatio += Level.Ratio;
            }
            if (modules.Contains(EHeroHelpFightModule.STAR))
            {
                sumRatio += Star.Ratio;
            }
            if (modules.Contains(EHeroHelpFightModule.XIA_HUN))
            {
                // This write persists. A hero absent from XiaHunId keeps XiaHun.TotalStar at 0
                // until SetXiaHunAttribute is called again, so its XiaHun ratio stays 0 for later
                // calls too.
                if (!XiaHunId.Contains(HeroId))
                {
                    XiaHun.TotalStar = 0;
                }
                sumRatio += XiaHun.Ratio;
            }

            Attribute tempAttr;
            Attribute tempMagicAttr;
            // Types not listed below fall through and keep the empty attribute.
            switch(attrType)
            {
                case AttributeEnum.PhysicsAttack:
                case AttributeEnum.MagicAttack:
                    {
                        // The result follows the helper's attack type, not the requested one.
                        // Asking for MagicAttack while the helper is Physics returns a
                        // PhysicsAttack attribute, so one of the two attack requests always gets a
                        // value.
                        if (h.AttackType == AttackEnum.Physics)
                        {
                            tempAttr = GetEquipHeroAttr(h, AttributeEnum.PhysicsAttack, sumRatio);
                            attrSum = new Attribute(AttributeEnum.PhysicsAttack, tempAttr.Value);
                        }
                        else
                        {
                            tempMagicAttr = GetEquipHeroAttr(h, AttributeEnum.MagicAttack, sumRatio);
                            attrSum = new Attribute(AttributeEnum.MagicAttack, tempMagicAttr.Value);
                        }
                    }
                    break;
                case AttributeEnum.Hp:
                case AttributeEnum.PhysicsDefence:    
                case AttributeEnum.MagicDefence:
                    // Hp and both defences scale the helper's value of the same type directly.
                    attrSum = GetEquipHeroAttr(h,attrType,sumRatio);
                    break;

            }
            


            return attrSum;
        }

        /// <summary>
        /// Multiplies the helper's summed attribute by the ratio and keeps the requested type. For
        /// example, Hp 10000 times 0.08 gives 800.
        /// </summary>
        Attribute GetEquipHeroAttr(Hero h, AttributeEnum attrType, float radio)
        {
            Attribute attr = h.GetSumAttribute(attrType);
            double value = attr.Value * radio;
            Attribute tempAttr = new Attribute(attrType, value);
            return tempAttr;
        }

        void GetSumFightPower()
        { 
           
        }
        #region 消息请求
        /// <summary>
        /// Asks the server to make heroId help this hero. Like the other requests in this region,
        /// the caller's delegate travels in a NetCustom and is invoked only once a matching reply
        /// has been applied.
        /// </summary>
        public void EquipHelpHero(int heroId,LogicDelegate callback)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;
            CSEquipHeroHelpFight req = new CSEquipHeroHelpFight();
            req.heroId = this.HeroId;
            req.beEquipedHeroId = heroId;
            // The positional arguments, including the retry count, are the same in every request
            // sent from this class.
            NetManager.Instance.SendHttp(OpDefine.CSEquipHeroHelpFight, req, OnEquipHelpHeroCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Success path: validate the reply, apply the new helper link and level data, refresh the
        /// hero's attributes, broadcast the change, then notify the caller.
        /// </summary>
        void OnEquipHelpHeroCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            // On failure no local state changes, and the caller's delegate is not invoked from
            // this method.
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            

            SCEquipHeroHelpFight ack = (SCEquipHeroHelpFight)receiveData.GetPacketBody(OpDefine.SCEquipHeroHelpFight);


            // Drops a reply meant for a different hero. This check relies on HeroId having been
            // set before the request was sent.
            if (ack.hero.heroId != HeroId)
            {
                LogFact.Inst().LogError(string.Format("[上阵]消息英雄Id[{0}] 与发送的英雄id[{1}]不一致 ", ack.hero.heroId, this.HeroId));
                return;
            }
            int iHeroIdEquiped = ack.hero.beEquipedHeroId;
            // Applies whichever helper id the reply carries, which may differ from the one that
            // was requested. It also runs before the attribute refresh so that the refresh sees
            // the new link.
            ChangeEquipHero(iHeroIdEquiped);

            RefreshHeroLevelData(ack.hero.heroLevel);



            // Runs after the local state has been updated, so anything it reads from this object
            // is already current.
            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero != null && hero.IsOwn)
            {
                hero.UpdateSumAttribute(true);
            }
            SceneEvent_GrowToLogin_HelpFightChange eve = new SceneEvent_GrowToLogin_HelpFightChange();
            eve.herdID = HeroId;
            SceneEventManager.SendEvent(eve);

            // The delegate is cleared after the call so the same NetCustom cannot fire it a second
            // time.
            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke( 0, null, netCustom.customObj);                
                netCustom.customDelegate = null;
            }
        }


        /// <summary>
        /// Asks the server to remove this hero's helper. Only HeroId is sent.
        /// </summary>
        public void UnEquipHelpHero(LogicDelegate callback)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;

            CSUnEquipHeroHelpFight req = new CSUnEquipHeroHelpFight();
            req.heroId = this.HeroId;
            NetManager.Instance.SendHttp(OpDefine.CSUnEquipHeroHelpFight, req, OnUnEquipHelpHeroCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnUnEquipHelpHeroCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            SCUnEquipHeroHelpFight ack = (SCUnEquipHeroHelpFight)receiveData.GetPacketBody(OpDefine.SCUnEquipHeroHelpFight);

            if (ack.hero.heroId != HeroId)
            {
                LogFact.Inst().LogError("The heroId is not save with who I send the msg!!! " + ack.hero.heroId);
                return;
            }
            // A helper id of 0 in the reply clears the link. A positive id re-links to that hero
            // instead.
            int iHeroIdEquiped = ack.hero.beEquipedHeroId;
            ChangeEquipHero(iHeroIdEquiped);

            RefreshHeroLevelData(ack.hero.heroLevel);

            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero != null && hero.IsOwn)
            {
                hero.UpdateSumAttribute(true);
            }
            else
            {
                // Unlike the other callbacks, this one logs when the hero is missing or not owned.
                LogFact.Inst().LogWarning("I don't have this hero: "+HeroId);
            }
            SceneEvent_GrowToLogin_HelpFightChange eve = new SceneEvent_GrowToLogin_HelpFightChange();
            eve.herdID = HeroId;
            SceneEventManager.SendEvent(eve);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke( 0, null, netCustom.customObj);
                netCustom.customDelegate = null;
            }
        }


        /// <summary>
        /// Moves this hero's helper link. The old helper is released first, and then either a new
        /// owned helper is linked or the link is cleared.
        /// </summary>
        void ChangeEquipHero(int beEquipedHeroId)
        {
            // When there is no link, this looks up id 0. Only an owned hero found for the old id
            // is reset to NONE.
            Hero preHero = HeroManager.Instance.GetHero(m_equipHeroId);
            if (preHero != null && preHero.IsOwn)
            {
                preHero.HelpFight.EquipState = EHeroHelpFightState.NONE;
                preHero.HelpFight.EquipHeroId = 0;
            }

            if (beEquipedHeroId > 0)
            { 
                Hero helper = HeroManager.Instance.GetHero(beEquipedHeroId);
                // If the new helper is missing or not owned, this object's EquipHeroId and
                // EquipState are left as they were, even though the old helper has already been
                // reset.
                if (helper != null && helper.IsOwn)
                {
                    helper.HelpFight.EquipState = EHeroHelpFightState.HELP_OTHER;
                    helper.HelpFight.EquipHeroId = 0;
                    m_equipHeroId = beEquipedHeroId;
                    this.EquipState = EHeroHelpFightState.BEHELPED;
                }
            }
            else
            {
                m_equipHeroId = 0;
                this.EquipState = EHeroHelpFightState.NONE;
            }
        }

        /// <summary>
        /// Requests the next level. The reply carries a single level entry, which is merged in
        /// without clearing the others.
        /// </summary>
        public void LevelUp(LogicDelegate callback)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;

            CSLevelupHeroHelpFight req = new CSLevelupHeroHelpFight();
            req.heroId = this.HeroId;
            NetManager.Instance.SendHttp(OpDefine.CSLevelupHeroHelpFight, req, OnLevelUpCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnLevelUpCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            SCLevelupHeroHelpFight ack = (SCLevelupHeroHelpFight)receiveData.GetPacketBody(OpDefine.SCLevelupHeroHelpFight);

            if (ack.heroId != HeroId)
            {
                LogFact.Inst().LogError(string.Format("[升级]消息的英雄id[{0}]与发送的英雄id[{1}]不一致 ", ack.heroId, this.HeroId));
                return;
            }

            // The single-level overload adds or updates one level, so the levels already known are
            // kept.
            RefreshHeroLevelData(ack.herohelpFight);


            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero != null && hero.IsOwn)
            {
                hero.UpdateSumAttribute(true);
            }

            SceneEvent_GrowToLogin_HelpFightChange eve = new SceneEvent_GrowToLogin_HelpFightChange();
            eve.herdID = HeroId;
            SceneEventManager.SendEvent(eve);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke( 0, null, netCustom.customObj);
                netCustom.customDelegate = null;
            }
        }

        /// <summary>
        /// Sends a level along with HeroId. The reply's level entry replaces the star count of that
        /// level.
        /// </summary>
        public void StarChange(int level, LogicDelegate callback)
        { 
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;
            
            
            CSXilianHeroHelpFightStar req = new CSXilianHeroHelpFightStar();
            req.heroId = this.HeroId;
            req.level = level;
            NetManager.Instance.SendHttp(OpDefine.CSXilianHeroHelpFightStar, req, OnStarChangeCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);

        }

        void OnStarChangeCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            SCXilianHeroHelpFightStar ack = (SCXilianHeroHelpFightStar)receiveData.GetPacketBody(OpDefine.SCXilianHeroHelpFightStar);

            if (ack.heroId != HeroId)
            {
                LogFact.Inst().LogError(string.Format("[洗练]消息英雄Id[{0}] 与发送的英雄id[{1}]不一致 ", ack.heroId, this.HeroId));
                return;
            }

            RefreshHeroLevelData(ack.herohelpFight);

            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero != null && hero.IsOwn)
            {
                hero.UpdateSumAttribute(true);
            }

            SceneEvent_GrowToLogin_HelpFightChange eve = new SceneEvent_GrowToLogin_HelpFightChange();
            eve.herdID = HeroId;
            SceneEventManager.SendEvent(eve);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke( 0, null, netCustom.customObj);                
                netCustom.customDelegate = null;
            }
        }

        /// <summary>
        /// Asks for the items a reset would return. No local state changes; the items are handed to
        /// the callback.
        /// </summary>
        public void GetResetRewardInfo(LogicDelegate callback)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;

            CSGetHeroHelpFightResetReturnInfo req = new CSGetHeroHelpFightResetReturnInfo();
            req.heroId = HeroId;

            NetManager.Instance.SendHttp(OpDefine.CSGetHeroHelpFightResetReturnInfo, req, OnGetResetRewardInfoCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnGetResetRewardInfoCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            

            SCGetHeroHelpFightResetReturnInfo ack = (SCGetHeroHelpFightResetReturnInfo)receiveData.GetPacketBody(OpDefine.SCGetHeroHelpFightResetReturnInfo);

            // Converts each returned item into a Reward, in reply order. The list is passed to the
            // callback as its second argument and may be empty.
            List<Reward> reward = new List<Reward>();
            for (int i = 0; i < ack.getItems.Count; i++)
            {
                reward.Add(new Reward(ack.getItems[i]));
            }

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke(0, reward, netCustom.customObj);
                netCustom.customDelegate = null;
            }
        }


        /// <summary>
        /// Resets this hero's help-fight progress. The reply supplies the new levels and the shared
        /// cooldown.
        /// </summary>
        public void ResetHelpFight(LogicDelegate callback)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;

            CSResetHeroHelpFight req = new CSResetHeroHelpFight();
            req.heroId = HeroId;

            NetManager.Instance.SendHttp(OpDefine.CSResetHeroHelpFight, req, OnResetHelpFightCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnResetHelpFightCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            SCResetHeroHelpFight ack = (SCResetHeroHelpFight)receiveData.GetPacketBody(OpDefine.SCResetHeroHelpFight);

            // Only the hero id is checked here. The helper link is left untouched by this
            // callback.
            if (ack.hero.heroId != HeroId)
            {
                LogFact.Inst().LogError(string.Format("[助阵重置]当前英雄id[{0}]与发送英雄id[{1}]不一致", ack.hero.heroId, this.HeroId));
                return;
            }

            // The list overload clears all levels first, so any level missing from the reply is
            // dropped.
            RefreshHeroLevelData(ack.hero.heroLevel);

            

            // Writes the static property, so every HelpFight sees the new cooldown.
            ResetCDTime = ack.helpfight_cd_time;

            Hero hero = HeroManager.Instance.GetHero(HeroId);
            if (hero != null && hero.IsOwn)
            {
                hero.UpdateSumAttribute(true);
            }
            SceneEvent_GrowToLogin_HelpFightChange eve = new SceneEvent_GrowToLogin_HelpFightChange();
            eve.herdID = HeroId;
            SceneEventManager.SendEvent(eve);            
            

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke( 0, null, netCustom.customObj);
                netCustom.customDelegate = null;
            }

            
        }

        /// <summary>
        /// Replaces every level with the given list. HelpFightStar then receives the star sum and
        /// highest level. An empty list leaves both at 0.
        /// </summary>
        void RefreshHeroLevelData(List<InstHeroHelpFightLevelInfo> data)
        {
            // Without this reset, levels absent from the new data would stay, and Level could keep
            // a higher old value, because SetLevelData only raises it.
            m_level.Release();
            int s   = 0;
            for (int i = 0; i < data.Count; i++)
            {
                m_level.SetLevelData(data[i].level, data[i].star);
            }
            s = m_level.GetTotalStar();
            m_star.TotalStar = s;
            m_star.CurrentLevel = m_level.Level;
        }

        /// <summary>
        /// Merges one level. HelpFightStar is then recomputed from all the levels currently held.
        /// </summary>
        void RefreshHeroLevelData(InstHeroHelpFightLevelInfo data)
        {
            m_level.SetLevelData(data.level, data.star);
            int s = m_level.GetTotalStar();
            m_star.TotalStar = s;

            m_star.CurrentLevel = m_level.Level;

        }

        /// <summary>
        /// Fetches a list of hero ids for this hero. The reply's heroIds go unchanged to the
        /// callback, and no local state is touched.
        /// </summary>
        public void GetHeroHelpFightList(LogicDelegate callback)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = null;

            CSGetHeroHelpFightIdList req = new CSGetHeroHelpFightIdList();
            req.heroId = this.HeroId;
            
            NetManager.Instance.SendHttp(OpDefine.CSGetHeroHelpFightIdList, req, OnGetHeroHelpFightListCallback, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnGetHeroHelpFightListCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData,netCustom);
                return;
            }
            SCGetHeroHelpFightIdList ack = (SCGetHeroHelpFightIdList)receiveData.GetPacketBody(OpDefine.SCGetHeroHelpFightIdList);
            
            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate).Invoke( 0, ack.heroIds, netCustom.customObj);
                netCustom.customDelegate = null;
            }

        }

        #endregion
        /// <summary>
        /// Formats a fraction as a percentage with the fewest decimals needed, as judged by
        /// MathsTools.IsInt. For example, 0.25 becomes "25%", 0.125 becomes "12.5%" (because
        /// 0.125*1000 is whole), and 0.1234 becomes "12.34%". Any further digits are rounded away
        /// by F2.
        /// </summary>
        public static string GetRatioText(double ratio)
        {
            string str = "";
            double valueInt = ratio * 100;
            if (MathsTools.IsInt(valueInt))
            {
                int value = (int)valueInt;
                str = string.Format("{0}", value) + "%";
                return str;
            }
            // Checks whether a single decimal place in the percentage is enough.
            valueInt = ratio * 1000;
            if (MathsTools.IsInt(valueInt))
            {
                str = string.Format("{0:F1}",ratio*100) + "%";
                return str;
            }
            str = string.Format("{0:F2}", ratio * 100) + "%";

            return str;
        
        }

         
	}

    /// <summary>
    /// Holds the levels a hero has, each with its star count. The list keeps insertion order for
    /// iteration, and the dictionary gives lookup by level. Both hold the same HelpFightLevelInfo
    /// objects.
    /// </summary>
    public class HelpFightLevel
    {
        private   int                                     m_level;
        private   List<HelpFightLevelInfo>                m_levelInfoList;
        private   Dictionary<int, HelpFightLevelInfo>     m_levelInfoDict ;
        private   int m_levelMax;

        public     HelpFightLevel()
        {
            m_levelInfoList = new List<HelpFightLevelInfo>();
            m_levelInfoDict = new Dictionary<int,HelpFightLevelInfo>();
            // The maximum level is the number of entries in the level table.
            m_levelMax = DictDataManager.Instance.dictHeroHelpfightLevelInfo.Dict.Count;
        }

        public int Level
        {
            get
            {
                return m_level;
            }
        }
        public List<HelpFightLevelInfo> LevelInfoList
        {
            get
            {
                return m_levelInfoList;
            }
        }

        public int LevelMax
        {
            get
            {
                return m_levelMax;
            }
        }
        /// <summary>
        /// Adds up the star caps of the levels held so far, not of every level in the table.
        /// </summary>
        public int LevelStarMax
        {
            get
            {
                int starMax = 0;
                for(int i = 0;i<LevelInfoList.Count;i++)
                {
                    starMax += LevelInfoList[i].StarMax;
                }
                return starMax;
            }
        }

        /// <summary>
        /// Adds up each held level's one-star ratio. RatioMax below adds up each held level's
        /// full-star ratio in the same way.
        /// </summary>
        public double RatioMin
        {
            get
            {
                double radio = 0;
                for (int i = 0; i < LevelInfoList.Count; i++)
                {
                    radio += LevelInfoList[i].RatioMin;
                }
                return radio;
            }
        }
        public double RatioMax
        {
            get
            {
                double radio = 0;
                for (int i = 0; i < LevelInfoList.Count; i++)
                {
                    radio += LevelInfoList[i].RatioMax;
                }
                return radio;
            }
        }
        /// <summary>
        /// Levels above LevelMax are rejected with a warning. Otherwise the highest level seen
        /// becomes Level, and the star count is stored for that level.
        /// </summary>
        public void SetLevelData(int level, int star)
        {
            if(level >LevelMax)
            {
                 LogFact.Inst().LogWarning("等级超出表内最大等级");
                return;
            }

            // Level only ever rises here. Release is the only way to lower it. For example,
            // setting (1,3), (2,5) and then (1,4) leaves Level 2 with 9 stars in total.
            if (level > m_level)
            {
                m_level = level;             
            }
            // Setting a level again overwrites its star count instead of adding a duplicate entry.
            if (m_levelInfoDict.ContainsKey(level))
            {
                m_levelInfoDict[level].Star = star;
            }
            else
            {
                HelpFightLevelInfo levelInfo = new HelpFightLevelInfo(level);
                levelInfo.Star = star;
                m_levelInfoDict.Add(level,levelInfo);
                LevelInfoList.Add(levelInfo);
            }
        }

        

        public int GetTotalStar()
        {
            int sum = 0;
            for (int i = 0; i < LevelInfoList.Count; i++)
            {
                sum += LevelInfoList[i].Star;
            }
            return sum;
        }
        
        /// <summary>
        /// Adds up each held level's star-based ratio. Each level recomputes lazily through its
        /// dirty flag.
        /// </summary>
        public float  Ratio
        {
            get
            {
                float c = 0;
                for (int i = 0; i < LevelInfoList.Count; i++)
                {
                    c += LevelInfoList[i].Radio;
                }
                return c;
            }
        }

        /// <summary>
        /// Clears the level, the list and the dictionary together, so the three stay consistent.
        /// </summary>
        public void Release()
        {
            m_level = 0;
            m_levelInfoList.Clear();
            m_levelInfoDict.Clear();
            
        }

        /// <summary>
        /// False at the maximum level or while the HELP_FIGHT module is locked. Otherwise the
        /// method checks the next level's Cost entries against the player's holdings and stops at
        /// the first one that is short.
        /// </summary>
        public bool isCanLevelUp()
        {
            if (Level >= LevelMax)
            {
                return false;
            }
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.HELP_FIGHT))
            { 
                return false;  
            }
            // A throwaway info for the next level, built only to read its cost from the table.
            HelpFightLevelInfo levelInfo=new HelpFightLevelInfo(Level+1);
            bool isEnough = true;
            for (int i = 0; i < levelInfo.Cost.Length; i++)
            {
                Item _item = levelInfo.Cost[i];
                // Class id 2 is checked against goods counts, and class id 0 against the player's
                // economy values. Entries of any other class id are not checked and cannot make
                // this method return false.
                if (_item.ClassId == 2)
                {
                    //goods
                    if (GoodsManager.Instance.GetGoodsNum(_item.ObjId) < _item.Num)
                    {
                        isEnough = false;
                        break;
                    }
                }
                else if (_item.ClassId == 0)
                {
                    //res
                    if (UserManager.Instance.CurPlayer.GetEconomyValue((EconomyEnum)(PlayerEconomy.PropIdToEconomyId(_item.ObjId))) < _item.Num)
                    {
                        isEnough = false;
                        break;
                    }
                }                
            }
            return isEnough;
        }
    }
    /// <summary>
    /// One level's entry: the star count set by the server, the ratio for that star count, and the
    /// table values for that level.
    /// </summary>
    public class HelpFightLevelInfo
    { 
        private   int      m_level;
        private   int      m_star;
        private   float    m_radio;
        private   bool     m_dirty;
        private   double   m_radioMin;
        private   double   m_radioMax;
        private   Item[]   m_cost;
        private   Item[]   m_resCost;
        private   int       m_starMax;

        public HelpFightLevelInfo(int level)
        {
            m_level = level;            
            m_dirty = true;
            // propertyAdd holds one ratio per star, so its count is the star cap, its first entry
            // is the one-star ratio and its last entry is the full-star ratio. The table entry
            // must exist and have at least one value.
            DictHeroHelpfightLevelInfo.Model model = DictDataManager.Instance.dictHeroHelpfightLevelInfo.GetModel(Level);
            m_radioMin=model.propertyAdd[0];
            m_radioMax = model.propertyAdd[model.propertyAdd.Count-1];
            m_starMax = model.propertyAdd.Count;
            m_cost = GetItemArrayFromString(model.cost);
            m_resCost = GetItemArrayFromString(model.resCost);
        }

        public int Star
        {
            get
            {
                return m_star;
            }
            set
            {                
                // Marks the entry dirty only on a real change, so setting the same star count
                // again keeps the cached ratio.
                if (m_star != value)
                {
                    m_star = value;
                    m_dirty = true;
                }                
            }
        }

        /// <summary>
        /// 正常通过Star 计算并获取 Radio,如果直接获取说明处于锁定当前值得状态
        /// </summary>
        public float Radio
        {
            get
            {
                if (m_dirty)
                {
                    GetRatioFromDict();
                }
                return m_radio;
            }
        }

        /// <summary>
        /// Setting this to true forces Radio to re-read the table. Setting it to false makes Radio
        /// return the stored value without recomputing.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return m_dirty;
            }
            set
            {
                m_dirty = value;
            }
        }

        public double RatioMin
        {
            get
            {
                return m_radioMin;
            }
        }

        public double RatioMax
        {
            get
            {
                return m_radioMax;
            }
        }
        public Item[] Cost
        {
            get
            {
                return m_cost;
            }
        }

        public int StarMax
        {
            get
            {
                return m_starMax;
            }
        }
        public int Level
        {
            get
            {
                return m_level;
            }
        }
        public Item[] ResCost
        {
            get
            {
                return m_resCost;
            }
        }

        /// <summary>
        /// Parses each "classId,id,num" string into an Item. Empty fields are dropped, and missing
        /// trailing fields become 0, so "2,1001" gives num 0. A non-numeric field makes int.Parse
        /// throw.
        /// </summary>
        Item[] GetItemArrayFromString(List<string> costString)
        {
            Item[] items = new Item[costString.Count];
            for (int i = 0; i < items.Length; i++)
            { 
                string[] strArr =costString[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
                int classId = strArr.Length <= 0 ? 0 : int.Parse(strArr[0]);
                int id=strArr.Length<=1?0:int.Parse(strArr[1]);
                int num = strArr.Length <= 2 ? 0 : int.Parse(strArr[2]);
                items[i] = new Item(classId,id,num);
            }
            return items;
        }

        /// <summary>
        /// Star 0 gives ratio 0. Otherwise the ratio is propertyAdd[Star-1]; for example, with
        /// values [0.01, 0.02, 0.03], Star 2 gives 0.02. The dirty flag is cleared afterwards.
        /// </summary>
        void GetRatioFromDict()
        {
            if (Star == 0)
            {
                m_radio = 0;
            }
            else
            {
                int starIndex = Star;
                // Star counts above the table's count are clamped to the last value with a
                // warning, so Star 5 in that example gives 0.03.
                if (Star > DictDataManager.Instance.dictHeroHelpfightLevelInfo.GetModel(Level).propertyAdd.Count)
                {
                    LogFact.Inst().LogWarning(string.Format("当前星级 {0} 已超过表内最大星级", Star));
                    starIndex = DictDataManager.Instance.dictHeroHelpfightLevelInfo.GetModel(Level).propertyAdd.Count;
                }
                m_radio = (float)DictDataManager.Instance.dictHeroHelpfightLevelInfo.GetModel(Level).propertyAdd[starIndex - 1];
            }
            m_dirty = false;
        }
        
    }

    /// <summary>
    /// The one-hero star buffs. Each table entry is a threshold on this hero's total stars.
    /// TotalStar and CurrentLevel are pushed in by HelpFight after every level refresh.
    /// </summary>
    public class HelpFightStar
    { 
        List<HelpFightStarInfo>  m_stars;
        int                      m_totalStar;
        int                      m_currentLevel;
        public HelpFightStar()
        {
            Dictionary<int, DictHeroHelpfightOneStarBuf.Model> dict = DictDataManager.Instance.dictHeroHelpfightOneStarBuf.Dict;
            m_stars = new List<HelpFightStarInfo>();                            
            foreach (var item in dict)
            {
                HelpFightStarInfo info = new HelpFightStarInfo(item.Key);
                m_stars.Add(info);
            }
            // Sorts by ascending Id, so Stars is in Id order no matter how the dictionary
            // enumerates.
            m_stars.Sort((HelpFightStarInfo x, HelpFightStarInfo y)=>
            {
                return x.Id - y.Id;
            });
        }

        public List<HelpFightStarInfo> Stars
        {
            get
            {
                return m_stars;
            }
        }

        public int TotalStar
        {
            get
            {
                return m_totalStar;
            }
            set
            {
                m_totalStar = value;
            }
        }

        /// <summary>
        /// Whole stars per level, rounded down: 9 stars over 2 levels gives 4. A level of 0 gives 0
        /// rather than dividing by zero.
        /// </summary>
        public int AvgStar
        {
            get
            {
                if (CurrentLevel == 0)
                {
                    return 0;
                }
                return Mathf.FloorToInt((TotalStar*1.0f / CurrentLevel));
            }
        }

        /// <summary>
        /// Only total is stored; max is ignored.
        /// </summary>
        public void SetStarInfo(int total, int max)
        {
            m_totalStar = total;
        }

        /// <summary>
        /// Bonuses add up across thresholds. For example, thresholds of 10 and 20 stars worth 0.05
        /// and 0.1 give 0.05 for 15 stars and 0.15 for 20 stars.
        /// </summary>
        public float Ratio
        {
            get
            {
                float c = 0;
                for (int i = 0; i < Stars.Count; i++)
                {
                    c += Stars[i].GetRatio(TotalStar);
                }
                return c;
            }
        }
        public int CurrentLevel
        {
            get
            {
                return m_currentLevel;
            }
            set
            {
                m_currentLevel = value;
            }
        }

        /// <summary>
        /// Empties the threshold list. After this Ratio is 0, and nothing here rebuilds the list.
        /// </summary>
        public void Release()
        {
            m_stars.Clear();
        }
    }
    /// <summary>
    /// One threshold from the one-star buff table: the star total it needs and the ratio it grants.
    /// </summary>
    public class HelpFightStarInfo
    { 
        int      m_id;
        float    m_radio;
        int      m_starMax;
        float    m_propertyAdd;
        public HelpFightStarInfo(int id)
        {
            m_id = id;
            DictHeroHelpfightOneStarBuf.Model model = DictDataManager.Instance.dictHeroHelpfightOneStarBuf.GetModel(Id);
            m_starMax = model.totalStar;
            m_propertyAdd = (float)model.propertyAdd;
        }

        public int StarMax
        {
            get
            {
                return m_starMax;
            }
        }

        public float PropertyAdd
        {
            get
            {
                return m_propertyAdd;
            }
        }
        public int Id
        {
            get
            {
                return m_id;
            }
        }

        /// <summary>
        /// All or nothing: the full PropertyAdd once totalStar reaches StarMax, and 0 below it. The
        /// value is also cached in m_radio, which is not read anywhere else.
        /// </summary>
        public float GetRatio(int totalStar)
        { 
            if(totalStar >= StarMax)
            {                
                m_radio = PropertyAdd;
            }
            else
            {                
                m_radio = 0;
            }
            return m_radio;
        }
    }
    /// <summary>
    /// 英雄助阵，所有英雄一起计算一行的属性加成
    /// </summary>
    public class HelpFightXiaHun
    {
        int m_totalStar;

        List<HelpFightXiaHunInfo>  m_xiaHunList;
        /// <summary>
        /// Built from the all-star buff table and sorted by ascending Id, the same way as
        /// HelpFightStar.
        /// </summary>
        public HelpFightXiaHun()
        {
            m_xiaHunList = new List<HelpFightXiaHunInfo>();
            Dictionary<int, DictHeroHelpfightAllStarBuf.Model> dict=DictDataManager.Instance.dictHeroHelpfightAllStarBuf.Dict;
            foreach (var item in dict)
            {
                m_xiaHunList.Add(new HelpFightXiaHunInfo(item.Key));
            }
            m_xiaHunList.Sort((HelpFightXiaHunInfo x, HelpFightXiaHunInfo y)=>
            {
                return x.Id - y.Id;
            });
        }

        public List<HelpFightXiaHunInfo> XiaHunList
        {
            get
            {
                return m_xiaHunList;
            }
        }

        public int TotalStar
        {
            get
            {
                return m_totalStar;
            }
            set
            {
                m_totalStar = value;
            }
        }
        /// <summary>
        /// Adds up the PropertyAdd of every threshold whose StarMax is at or below m_totalStar.
        /// That total is set through SetXiaHunAttribute and may be reset to 0 by
        /// GetSumAttributeByModule.
        /// </summary>
        public float Ratio
        {
            get
            {
                float c = 0;
                for (int i = 0; i < XiaHunList.Count; i++)
                {
                    c += XiaHunList[i].GetRatio(m_totalStar);
                }
                return c;
            }
        }
    }
    /// <summary>
    /// One threshold from the all-star buff table: the star total it needs and the ratio it grants.
    /// </summary>
    public class HelpFightXiaHunInfo
    { 
        int m_id;
        int m_starMax;
        float m_propertyAdd;

        public HelpFightXiaHunInfo(int id)
        {
            m_id = id;
            DictHeroHelpfightAllStarBuf.Model model = DictDataManager.Instance.dictHeroHelpfightAllStarBuf.GetModel(Id);
            m_starMax = model.totalStar;
            m_propertyAdd = (float)model.propertyAdd;
        }

        public int StarMax
        {
            get
            {
                return m_starMax;
            }
        }
        public int Id
        {
            get
            {
                return m_id;
            }
        } 

        public float PropertyAdd
        {
            get
            {
                return m_propertyAdd;
            }
        }

        /// <summary>
        /// Returns PropertyAdd once totalStar reaches StarMax, and 0 otherwise. Unlike
        /// HelpFightStarInfo, it caches nothing.
        /// </summary>
        public float GetRatio(int totalStar)
        {
            if (totalStar >= StarMax)
            {
                return PropertyAdd;
            }
            else
            {
                return 0;
            }            
        }

    }
}
