/*
 * Singleton that builds and looks up each hero's xues and sends the xue level-up requests. A
 * hero's dictionary starts with every configured xue at level 1 and is then overlaid with server
 * data. GenerateXue and GenerateXueForAddExp return separate ChongXue objects for previews and
 * never change the originals. Both level-up paths wrap the caller's LogicDelegate in a NetCustom
 * and send an HTTP request. On success the handler updates the hero's live xue, broadcasts a
 * skill-change event and calls the delegate with 0 and the xue. On failure
 * LogicCommon.HandleNetError reports to the delegate.
 */
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
    public class ChongXueManager
    {
        private static ChongXueManager m_instance;
        public ChongXueManager()
        { }
        /// <summary>
        /// Built and initialised on first access.
        /// </summary>
        public static ChongXueManager Instance
        {
            get
            {
                if (null == m_instance)
                {
                    m_instance = new ChongXueManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// After Release, the next Instance access builds a new manager.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {

        }

        private void Destory()
        {

        }

        /// <summary>
        /// Starts from the defaults for this hero and copies in each server entry whose heroId
        /// matches and whose xueId exists in config. Other entries are skipped, and a null list
        /// leaves every xue at its default.
        /// </summary>
        public Dictionary<int, ChongXue> GenerateHeroXues(int heroId, List<InstXueInfo> instXueInfos)
        {
            Dictionary<int, ChongXue> dict = GenerateDefaultXues(heroId);
            if(instXueInfos != null)
            {
                foreach (InstXueInfo info in instXueInfos)
                {
                    if (info.heroId == heroId)
                    {
                        if (dict.ContainsKey(info.xueId))
                        {
                            dict[info.xueId].IniData(info);
                        }
                    }
                }
            }

            return dict;
        }
        /// <summary>
        /// Returns a new empty dictionary on every call.
        /// </summary>
        public Dictionary<int, ChongXue> UpdateHeroXues()
        {
            Dictionary<int, ChongXue> dict = new Dictionary<int, ChongXue>();
            return dict;
        }
        /// <summary>
        /// Recomputes the cached attributes of every xue of every hero HeroManager returns. It
        /// works on the live dictionaries from GetHeroXues.
        /// </summary>
        public void UpdateAllHeroXuesAttr()
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            for(int i=0; i < heroList.Count; ++i)
            {
                Dictionary<int, ChongXue> dict = GetHeroXues(heroList[i].Id);
                foreach(ChongXue xue in dict.Values)
                {
                    xue.UpdateAttribute();
                }
            }
        }
        /// <summary>
        /// One ChongXue per config model, keyed by model id, each at level 1 with 0 exp.
        /// </summary>
        public Dictionary<int, ChongXue> GenerateDefaultXues(int heroId)
        {
            Dictionary<int, ChongXue> dict = new Dictionary<int, ChongXue>();
            foreach (DictChongXue.Model model in DictDataManager.Instance.dictChongXue.Dict.Values)
            {
                ChongXue xue = new ChongXue();
                xue.InitData(heroId, model.id, 1, 0);
                dict.Add(xue.Id, xue);
            }
            return dict;
        }

        // 模拟生成xue
        public ChongXue GenerateXue(ChongXue xue, int level)
        {
            // Returns a separate copy at the requested level with 0 exp. It gives null for a null
            // xue or a level outside 0 to GetMaxLevel, both ends included.
            if(xue == null)
            {
                return null;
            }
            if(level < 0 || level > xue.GetMaxLevel())
            {
                return null;
            }
            ChongXue tempXue = new ChongXue();
            tempXue.InitData(xue.HeroId, xue.Id, level, 0);
            return tempXue;
        }
        /// <summary>
        /// Works out the level and leftover exp the xue would reach after addExp, without changing
        /// it. A null xue or a negative addExp gives null.
        /// </summary>
        public ChongXue GenerateXueForAddExp(ChongXue xue, int addExp)
        {
            if (xue == null || addExp < 0)
            {
                return null;
            }

            ChongXue tempXue = new ChongXue();
            // A xue already at or above max level yields max level with 0 exp, whatever addExp is.
            if (xue.Level >= xue.GetMaxLevel())
            {
                tempXue.InitData(xue.HeroId, xue.Id, xue.GetMaxLevel(), 0);
            }
            else
            {

                int toLevel = xue.Level;
                int toLevelExp = xue.LevelExp;
                int maxLevel = xue.GetMaxLevel();
                // Each pass tries to reach the next level, carrying over what is left. For
                // example: level 2 with 30 exp, needing 100 for level 3 and 150 for level 4, plus
                // 200 exp. 230 ≥ 100 gives level 3 with 130 left. Then 130 < 150, so the result is
                // level 3 with 130 exp.
                while (true)
                {
                    int needExp = xue.GetNeedExp(toLevel + 1);
                    if (toLevelExp + addExp >= needExp)
                    {
                        addExp = addExp - (needExp - toLevelExp);
                        ++toLevel;
                        toLevelExp = 0;
                    }
                    else
                    {
                        toLevelExp += addExp;
                        break;
                    }

                    // On reaching max level the loop stops with exp 0, and any exp still left is
                    // not kept.
                    if (toLevel >= maxLevel)
                    {
                        break;
                    }
                }
                tempXue.InitData(xue.HeroId, xue.Id, toLevel, toLevelExp);
            }
            return tempXue;
        }

    
        /// <summary>
        /// Returns the hero's own dictionary, so changes to it affect the hero. An unknown hero
        /// gives a new empty dictionary.
        /// </summary>
        public Dictionary<int, ChongXue> GetHeroXues(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null)
            {
                return hero.Xues;
            }
            return new Dictionary<int, ChongXue>();
        }

        /// <summary>
        /// Null when the hero or that xue is missing.
        /// </summary>
        public ChongXue GetXue(int heroId, int xueId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null && hero.Xues.ContainsKey(xueId))
            {
                return hero.Xues[xueId];
            }
            return null;
        }

        // 使用道具进行冲穴升级
        public void LevelUpUseGoods(int heroId, int xueId, 
            List<Item> useItem , LogicDelegate callBack, object customData)
        {        
            // The NetCustom travels with the request and comes back as the packet's
            // userCustomData. This is how OnSendHttpLevelUpUseGoods finds the caller's delegate
            // and data.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpLevelUpUseGoods(heroId, xueId, useItem, netCustom);
        }
        // 使用元宝进行冲穴升级
        public void LevelUpUseRuby(int heroId, int xueId,
            LogicDelegate callBack, object customData)
        {
            // Same wrapping as LevelUpUseGoods. The request carries only the hero and xue ids.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpLevelUpUseRuby(heroId, xueId, netCustom);
        }

        /// <summary>
        /// Builds one GrowSkillData per xue of the hero, keyed by its EffectSkillId, then sends the
        /// event. Xues with the same skill id write the same key, so the last one enumerated wins,
        /// and xues with no effect row share key 0.
        /// </summary>
        public void SendChongxueSkillChange(int heroid)
        {
            SceneEvent_GrowTogic_ChongxueSkillChange sceneEvent = new SceneEvent_GrowTogic_ChongxueSkillChange();
            sceneEvent.heroID = heroid;
            foreach (int id in Instance.GetHeroXues(heroid).Keys)
            {
                GrowSkillData skillData = new GrowSkillData();
                ChongXue xue = Instance.GetHeroXues(heroid)[id];
                skillData.isUnLock = xue.IsUnlock();
                skillData.level = xue.Level;
                sceneEvent.skills[xue.EffectSkillId] = skillData;

            }
            SceneEventManager.SendEvent(sceneEvent);
            
        }
        
		// http通信
        // 使用道具进行冲穴升级
        private void SendHttpLevelUpUseGoods(int heroId, int xueId, List<Item> useItem, NetCustom customData)
        {
            // Each given Item is added as a SelectedItem. A null list sends the request with no
            // items.
            CSLevelUpXueUseGoods csLevelUpXueUseGoods = new CSLevelUpXueUseGoods();
            csLevelUpXueUseGoods.heroId = heroId;
            csLevelUpXueUseGoods.xueId = xueId;

            if (useItem != null)
            {
                foreach (Item item in useItem)
                {
                    csLevelUpXueUseGoods.usedItems.Add(item.ToSelectedItem());
                   
                }
            }  
            // The handler and the NetCustom are registered with the send, so the response is
            // routed to OnSendHttpLevelUpUseGoods.
            NetManager.Instance.SendHttp(OpDefine.CSLevelUpXueUseGoods, csLevelUpXueUseGoods, new HttpHandler(OnSendHttpLevelUpUseGoods), customData
                ,true,true,NetManager.SEND_TYR_COUNT);
        }
		
        /// <summary>
        /// userCustomData is cast back to the NetCustom that SendHttpLevelUpUseGoods passed.
        /// </summary>
        private void OnSendHttpLevelUpUseGoods(ReceivedPacket receiveData,bool bSuccess)
        {
            NetCustom customData = (NetCustom)(receiveData.userCustomData);
            if (bSuccess)
            {
                SCLevelUpXueUseGoods msg = (SCLevelUpXueUseGoods)receiveData.GetPacketBody(OpDefine.SCLevelUpXueUseGoods);
                ChongXue xue = GetXue(msg.xueInfo.heroId, msg.xueInfo.xueId);
                if (xue != null) {
                    xue.UpdateData(msg.xueInfo);
                }
                // The event is sent even when the xue was not found locally. In that case the
                // delegate below receives 0 with a null xue.
                SendChongxueSkillChange(msg.xueInfo.heroId);
                if (customData.customDelegate != null)
                {
                    (customData.customDelegate as LogicDelegate)(0, xue, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }
		
        // 使用元宝进行冲穴升级
        private void SendHttpLevelUpUseRuby(int heroId, int xueId, NetCustom customData)
        {
            CSLevelUpXueUseRuby csLevelUpXueUseRuby = new CSLevelUpXueUseRuby();
            csLevelUpXueUseRuby.heroId = heroId;
            csLevelUpXueUseRuby.xueId = xueId;
            
            NetManager.Instance.SendHttp(OpDefine.CSLevelUpXueUseRuby, csLevelUpXueUseRuby, new HttpHandler(OnSendHttpLevelUpUseRuby), customData
                ,true,true,NetManager.SEND_TYR_COUNT);
        }
		
        /// <summary>
        /// Handles the ruby response the same way as the goods handler, using the
        /// SCLevelUpXueUseRuby packet.
        /// </summary>
        private void OnSendHttpLevelUpUseRuby(ReceivedPacket receiveData,bool bSuccess)
        {
            NetCustom customData = (NetCustom)(receiveData.userCustomData);
            if (bSuccess)
            {
                SCLevelUpXueUseRuby msg = (SCLevelUpXueUseRuby)receiveData.GetPacketBody(OpDefine.SCLevelUpXueUseRuby);
                ChongXue xue = GetXue(msg.xueInfo.heroId, msg.xueInfo.xueId);
                if (xue != null) {
                    xue.UpdateData(msg.xueInfo);
                }
                SendChongxueSkillChange(msg.xueInfo.heroId);
                if (customData.customDelegate != null)
                {
                    (customData.customDelegate as LogicDelegate)(0, xue, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }
        
    }
}
