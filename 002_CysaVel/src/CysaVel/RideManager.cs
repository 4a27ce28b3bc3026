/*
 * Builds Ride objects and sends the current player's ride requests to the server, through one
 * instance that is created lazily. Each public request method packs the caller's LogicDelegate and
 * custom data into a NetCustom and hands it to a SendHttp* method. That method posts a packet
 * through NetManager together with its paired response handler. The handler takes the NetCustom
 * back from userCustomData. On success it applies the response to CurPlayerRide, fires the
 * matching scene events and then calls the delegate with SUCCESS; on failure it passes the work to
 * LogicCommon.HandleNetError. The manager keeps only its instance: all ride state is read through
 * UserManager's current player.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using CysaVel.PB;

namespace CysaVel
{
    public class RideManager
    {
        /// <summary>
        /// Holds the single manager. The first read of Instance creates it, and Release clears it.
        /// </summary>
        static RideManager m_instance;
        public static RideManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new RideManager();
                    // Init runs once for each new instance, straight after construction.
                    m_instance.Init();

                }
                return m_instance;
            }
        }
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            // The field is cleared even when it was already null, so the next Instance read builds
            // a fresh manager and runs Init again.
            m_instance = null;
        }

        private void Init()
        {
        }

        private void Destory()
        {

        }

        /// <summary>
        /// 获取当前玩家的坐骑
        /// </summary>
        public Ride CurPlayerRide
        {
            get
            {
                // The ride is looked up through UserManager on every read and never cached, so it
                // follows whichever player is current.
                return UserManager.Instance.CurPlayer.MyRide;
            }
        }

        /// <summary>
        /// 生成坐骑
        /// </summary>
        /// <param name="instRideInfo"></param>
        /// <returns></returns>
        public Ride GenerateRide(InstRideInfo instRideInfo)
        {
            Ride ride = new Ride();
            // A null info still returns a Ride, just without InitData, so callers never get null
            // from this method.
            if (instRideInfo != null)
            {
                ride.InitData(instRideInfo);
            }
            return ride;
        }
        /// <summary>
        /// 生成坐骑(强制设置坐骑等级,如原有坐骑只改变坐骑等级，不改变幻化Id)
        /// </summary>
        public Ride GenerateRideForLevel(Ride ride, int level, bool clone = false)
        {
            // Only the upper bound is checked. With a max level of 100, asking for 101 returns
            // null, while 0 or a negative level gets through.
            if (ride == null || level > Ride.GetMaxLevel()) return null;
            // The clone path starts from ride.Clone(). The other path starts from a new Ride that
            // receives only the level and the source's quality.
            Ride newRide = clone ? (ride.Clone()) : (new Ride());
            newRide.InitData(level, ride.Quality);
            // Attributes are recalculated only for the cloned ride; the fresh Ride is returned as
            // InitData left it.
            if (clone)
            {
                newRide.UpdateAttribute();
            }
            return newRide;
        }
        /// <summary>
        /// 生成坐骑(强制设置坐骑阶段,如原有坐骑只改变坐骑阶段，不改变幻化Id)
        /// </summary>
        public Ride GenerateRideForQuality(Ride ride, int quality, bool clone = false)
        {
            // Same rule as the level variant, applied to quality: a null ride or a quality above
            // the max gives null.
            if (ride == null || quality > Ride.GetMaxQuality()) return null;
            Ride newRide = clone ? (ride.Clone()) : (new Ride());
            newRide.InitData(ride.Level, quality);
            if (clone)
            {
                newRide.UpdateAttribute();
            }
            return newRide;
        }

        public Ride GenerateRideForCustumeId(Ride ride, int custumeId)
        {
            // The ride must not be null, since Clone is called on it directly. The level and
            // quality are copied from the source, and the costume id is taken from the argument.
            Ride ride1 = ride.Clone();
            ride1.InitData(ride.Level, ride.Quality, custumeId);
            ride1.UpdateAttribute();
            return ride1;
        }

        public RideCustume GenrateRideCustume(int custumeId)
        {
            RideCustume rc = new RideCustume();
            rc.InitData(custumeId);
            return rc;
        }

        /// <summary>
        /// 获取坐骑半身像展示用的Id列表(当前拥有,可以摄取的)
        /// </summary>
        public List<int> GetRideCustumeIdShowList()
        {
            List<int> list = new List<int>();
            // Each costume id is listed if the current ride already has it valid, or if the player
            // holds enough of either the timed summon item or the permanent summon item. For
            // example, with a need of 3 and 2 in hand for the first item, but 1 held of a
            // permanent item that needs 1, the id is still listed.
            foreach(DictRideCostume.Model m in DictDataManager.Instance.dictRideCostume.Dict.Values)
            {
                if(Instance.CurPlayerRide.IsRideCustumeVaild(m.id))
                {
                    list.Add(m.id);
                }
                else
                {
                    // Both items are looked up, and their members are read without null checks.
                    // item is always read, while itemForever is read only when the first count
                    // falls short.
                    Item item = RideCustume.GetSummonRideCustumeNeedItem(m.id);
                    Item itemForever = RideCustume.GetSummonRideCustumeForeverNeedItem(m.id);
                    if (UserManager.Instance.GetItemNum(item.ClassId, item.ObjId) >= item.Num)
                    {
                        list.Add(m.id);
                    }
                    else if (UserManager.Instance.GetItemNum(itemForever.ClassId, itemForever.ObjId) >= itemForever.Num)
                    {
                        list.Add(m.id);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 请求等级晋升
        /// </summary>
        public void LevelUp(LogicDelegate callBack, object customData = null)
        {
            // The callback and custom data travel with the request in this NetCustom. They come
            // back to the response handler as receiveData.userCustomData.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpLevelUp(netCustom);
        }
        /// <summary>
        /// 请求阶段晋升
        /// </summary>
        public void QualityUp(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpQualityUp(netCustom);
        }
        /// <summary>
        /// 请求技能等级晋升
        /// </summary>
        public void SkillLevelUp(int skillId,LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpSkillLevel(skillId, netCustom);
        }

        /// <summary>
        /// 技能重置
        /// </summary>
        public void SkillsReset(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpSkillsReset(netCustom);
        }
        /// <summary>
        /// 使用幻化
        /// </summary>
        public void UseCustume(int custumeId, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpUseCustume(custumeId, netCustom);
        }
        /// <summary>
        /// 修改幻化展示状态
        /// </summary>
        public void ChangeCustumeShowState(bool bShow,LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpChangeCustumeShowState(bShow,netCustom);
        }

        //摄取幻化宠物
        public void SummonRideCustume(int custumeId,int goodsId,
            LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpSummonRideCustume(custumeId,goodsId,netCustom);
        }
        //改变坐骑使用(外观和属性)状态
        public void ChangeUseRideState(bool bUseRide, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpChangeUseRideState(bUseRide, netCustom);
        }

        /// <summary>
        /// 技能列表变化
        /// </summary>
        public void SendRideSkillChange()
        {
            // Normal skills are keyed by skill id. A repeated id overwrites the earlier entry, so
            // the map holds one entry per id.
            SceneEvent_GrowTogic_RideSkillChange tk = new SceneEvent_GrowTogic_RideSkillChange();
            foreach(RideSkill rs in CurPlayerRide.GetSkills())
            {
                GrowSkillData sd = new GrowSkillData();
                sd.isUnLock = rs.IsUnlock;
                sd.level = rs.Level;
                tk.norSkills[rs.Id] = sd;
            }
            // A CustumeId of 0 is treated as no costume, so the costume skill map stays empty and
            // CurRideCustume is not touched.
            if(CurPlayerRide.CustumeId!=0)
            {
                foreach (RideSkill rs in CurPlayerRide.CurRideCustume.Skills)
                {
                    GrowSkillData sd = new GrowSkillData();
                    sd.isUnLock = rs.IsUnlock;
                    sd.level = rs.Level;
                    tk.CusSkills[rs.Id] = sd;
                }
            }
            SceneEventManager.SendEvent(tk);
        }

        public void SendRideCustom()
        {
            SceneEvent_GrowToLogic_RideCustomChange tk = new SceneEvent_GrowToLogic_RideCustomChange();
            // Sends the costume id as the ride holds it now, so call it after the ride has been
            // updated.
            tk.customId = CurPlayerRide.CustumeId;
            SceneEventManager.SendEvent(tk);
        }

        public void SendUseRide()
        {
            SceneEvent_GrowTogic_RideCanUse tk = new SceneEvent_GrowTogic_RideCanUse();
            // Reports the ride's current IsUseRide flag to scene listeners.
            tk.isCan = CurPlayerRide.IsUseRide;
            SceneEventManager.SendEvent(tk);
        }

        public void SendIsShowCustom()
        {
            //  发送监听(是否可以显示幻化)
            SceneEvent_GrowTogic_IsShowRideCustom t = new SceneEvent_GrowTogic_IsShowRideCustom();
            t.isShowCustom = CurPlayerRide.IsUseCustumeShow;
            SceneEventManager.SendEvent(t);
        }

        public void SendQulityChange()
        {
            //  发送监听(坐骑等阶变化)
            SceneEvent_GrowTogic_RideQultiyChange t = new SceneEvent_GrowTogic_RideQultiyChange();
            // Sends the ride's current quality; the quality-up handler calls it after UpdateData.
            t.qulityId = CurPlayerRide.Quality;
            SceneEventManager.SendEvent(t);
        }

        /// <summary>
        /// mh-养成系统-坐骑 请求等级晋升 51501
        /// </summary>
        public void SendHttpLevelUp(NetCustom custom)
        {
            // The packet carries no fields, because the level to reach is decided by the server.
            CSRideLevelUp pack = new CSRideLevelUp();
            NetManager.Instance.SendHttp(OpDefine.CSRideLevelUp, pack, OnSendHttpLevelUp, custom);
        }
        public void OnSendHttpLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            // The cast works because every Send method in this class passes a NetCustom as the
            // custom data.
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideLevelUp item = (SCRideLevelUp)receiveData.GetPacketBody(OpDefine.SCRideLevelUp);
                // The ride is updated before the refresh and the callback, so both of them see the
                // new level.
                CurPlayerRide.UpdateData(item.rideInfo);
                //刷新小人外观
                HeroManager.Instance.RefreshOthersAll();

                // The delegate is optional. customObj is handed back to it as given, and the
                // result object is the updated CurPlayerRide.
                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);
            }
            else
            {
                // On failure the delegate is not called here; the NetCustom goes to HandleNetError
                // instead.
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// mh-养成系统-坐骑 请求阶段晋升  51503
        /// </summary>
        public void SendHttpQualityUp(NetCustom custom)
        {
            CSRideQualityUp pack = new CSRideQualityUp();
            NetManager.Instance.SendHttp(OpDefine.CSRideQualityUp, pack, OnSendHttpQualityUp, custom);
        }
        public void OnSendHttpQualityUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideQualityUp item = (SCRideQualityUp)receiveData.GetPacketBody(OpDefine.SCRideQualityUp);
                CurPlayerRide.UpdateData(item.rideInfo);

                // A quality change also publishes the costume id, unlike a level change, which
                // only refreshes appearances.
                Instance.SendQulityChange();
                Instance.SendRideCustom();
                //刷新小人外观
                HeroManager.Instance.RefreshOthersAll();

                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        private void SendHttpSkillLevel(int skillId, NetCustom custom)
        {
            CSRideSkillLevelUp pack = new CSRideSkillLevelUp();
            pack.skillId = skillId;
            NetManager.Instance.SendHttp(OpDefine.CSRideSkillLevelUp, pack, OnSendHttpSkillLevel, custom);
        }
        private void OnSendHttpSkillLevel(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideSkillLevelUp item = (SCRideSkillLevelUp)receiveData.GetPacketBody(OpDefine.SCRideSkillLevelUp);
                // Here the callback receives the updated RideSkill returned by UpdateSkill rather
                // than the ride. The skill point count also comes from the response.
                RideSkill skill = CurPlayerRide.UpdateSkill(item.rideSkillInfo, item.rideSkillPointNum);
                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, skill, netCustom.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// mh-养成系统-坐骑-技能重置 51507
        /// </summary>
        private void SendHttpSkillsReset(NetCustom custom)
        {
            CSRideSkillsReset pack = new CSRideSkillsReset();
            NetManager.Instance.SendHttp(OpDefine.CSRideSkillsReset, pack, OnSendHttpSkillsReset, custom);
        }
        private void OnSendHttpSkillsReset(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideSkillsReset item = (SCRideSkillsReset)receiveData.GetPacketBody(OpDefine.SCRideSkillsReset);
                // Skills are reset locally using the remaining point count that the server
                // returns.
                CurPlayerRide.ResetSkills(item.rideSkillPointNum);

                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }


        private void SendHttpUseCustume(int custumeId, NetCustom custom)
        {
            CSRideUseCustume pack = new CSRideUseCustume();
            pack.custumeId = custumeId;
            NetManager.Instance.SendHttp(OpDefine.CSRideUseCustume, pack, OnSendHttpUseCustume, custom);
        }
        private void OnSendHttpUseCustume(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideUseCustume item = (SCRideUseCustume)receiveData.GetPacketBody(OpDefine.SCRideUseCustume);

                int oldResId = CurPlayerRide.SelfResId;
                // The costume id is changed first, so the costume event sent next carries the new
                // id.
                CurPlayerRide.ChangeCustumeId(item.rideCustumeId);
                //刷新小人外观
                SendRideCustom();

                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        private void SendHttpChangeCustumeShowState(bool bShow, NetCustom custom)
        {
            CSRideChangeUseCustumeShowState pack = new CSRideChangeUseCustumeShowState();
            pack.useCustumeShow = bShow;
            NetManager.Instance.SendHttp(OpDefine.CSRideChangeUseCustumeShowState, pack, OnSendHttpChangeCustumeShowState, custom);
        }
        private void OnSendHttpChangeCustumeShowState(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideChangeUseCustumeShowState item = (SCRideChangeUseCustumeShowState)receiveData.GetPacketBody(OpDefine.SCRideChangeUseCustumeShowState);
                CurPlayerRide.ChangeCustumeShowState(item.useCustumeShow);
                // The show-state event is sent only after the ride holds the new flag, so
                // listeners read the server's value.
                SendIsShowCustom();

                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        private void SendHttpChangeUseRideState(bool bUseRide, NetCustom custom)
        {
            CSRideUseState pack = new CSRideUseState();
            pack.useState = bUseRide;
            // The response handler is the overload of the same name that takes ReceivedPacket and
            // bool, chosen by overload resolution against the callback type.
            NetManager.Instance.SendHttp(OpDefine.CSRideUseState, pack, SendHttpChangeUseRideState, custom);
        }

        private void SendHttpChangeUseRideState(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCRideUseState item = (SCRideUseState)receiveData.GetPacketBody(OpDefine.SCRideUseState);
                // The ride's use state is set from the server's echo, not from the requested
                // bUseRide, before SendUseRide reports it.
                CurPlayerRide.ChangeUseRideState(item.useState);
                //刷新小人外观
                SendUseRide();

                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
       
        private void SendHttpSummonRideCustume(int custumeId,int goodsId, NetCustom custom)
        {
            CSSummonRideCustume pack = new CSSummonRideCustume();
            pack.custumeId = custumeId;
            pack.useGoodsId = goodsId;
            NetManager.Instance.SendHttp(OpDefine.CSSummonRideCustume, pack, OnSendHttpSummonRideCustume, custom);
        }
        private void OnSendHttpSummonRideCustume(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                // A successful summon changes no local ride data here, so the callback gets
                // CurPlayerRide as it already stands.
                if (netCustom.customDelegate != null)
                    ((LogicDelegate)netCustom.customDelegate)((int)DictNetErrorEnum.SUCCESS, CurPlayerRide, netCustom.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }



    }
}
