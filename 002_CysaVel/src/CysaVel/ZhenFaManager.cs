/*
 * Keeps the current player's formations and sends node level-up and reset requests. GenrateZhenFas
 * builds one ZhenFa per config entry and applies the server's node levels to it. The two request
 * methods wrap the caller's callback in a NetCustom and send an HTTP packet. Their response
 * handlers change local state first and then notify: UpdateZhenYan refreshes node and hero
 * attributes, and SendZhenYanChangeEvt broadcasts a snapshot of every node's unlock state and
 * level.
 */
using System.Collections.Generic;
using LitJson;
using CysaVel.PB;

namespace CysaVel
{
    public class ZhenFaManager
    {
        private static ZhenFaManager m_instance;

        public ZhenFaManager()
        {

        }

        /// <summary>
        /// Created and initialised lazily on first access; after Release the next access builds a
        /// fresh instance.
        /// </summary>
        public static ZhenFaManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ZhenFaManager();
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
            m_instance = null;
        }

        void Init()
        {

        }

        void Destory()
        {

        }
        
        /// <summary>
        /// Reads through to the current player each time, so lookups below always use the live
        /// player's dictionary.
        /// </summary>
        public Dictionary<int, ZhenFa> CurPlayerZhenFas
        {
            get
            {
                return UserManager.Instance.CurPlayer.ZhenFas;
            }
        }

        public Dictionary<int, ZhenFa> GenrateZhenFas(List<ZhenYanItem> zhenYans)
        {
            Dictionary<int, ZhenFa> result = new Dictionary<int, ZhenFa>();
            Dictionary<int, DictZhenFa.Model> dict = DictDataManager.Instance.dictZhenFa.Dict;
            foreach (DictZhenFa.Model item in dict.Values)
            {
                ZhenFa zhenFa = new ZhenFa();
                zhenFa.InitData(item.id);
                result.Add(zhenFa.Id, zhenFa);
            }
            // Each server item sets the level of the first formation that contains its node id;
            // items whose id matches no formation are ignored.
            for (int i = 0; i < zhenYans.Count; i++)
            {
                foreach (ZhenFa item in result.Values)
                {
                    ZhenYan zhenYan = item.GetZhenYan(zhenYans[i].zhenYanId);
                    if (zhenYan != null)
                    {
                        zhenYan.InitData(zhenYans[i]);
                        break;
                    }
                }
            }
            return result;
        }

        public ZhenFa GetZhenFa(int zhenFaId)
        {
            if (CurPlayerZhenFas.ContainsKey(zhenFaId))
            {
                return CurPlayerZhenFas[zhenFaId];
            }
            return null;
        }

        /// <summary>
        /// Linear search over all formations; returns the first one containing the node, or null.
        /// </summary>
        public ZhenFa GetZhenFaByZhenYan(int zhenYanId)
        {
            ZhenFa result = null;
            foreach (ZhenFa item in CurPlayerZhenFas.Values)
            {
                ZhenYan zhenYan = item.GetZhenYan(zhenYanId);
                if (zhenYan != null)
                {
                    result = item;
                    break;
                }
            }
            return result;
        }

        public ZhenYan GetZhenYan(int zhenYanId)
        {
            ZhenFa zhenFa = GetZhenFaByZhenYan(zhenYanId);
            if (zhenFa != null)
            {
                return zhenFa.GetZhenYan(zhenYanId);
            }
            return null;
        }

        /// <summary>
        /// The callback and custom data travel with the request inside NetCustom and come back in
        /// the response handler.
        /// </summary>
        public void LevelUp(int zhenYanId, LogicDelegate callBack, object customData = null)
        {
            NetCustom nc = new NetCustom();
            nc.customDelegate = callBack;
            nc.customObj = customData;
            SendHttpLevelUp(zhenYanId, nc);
        }

        public void ResetZhenFa(LogicDelegate callBack, object customData = null)
        {
            NetCustom nc = new NetCustom();
            nc.customDelegate = callBack;
            nc.customObj = customData;
            SendHttpResetZhenFa(nc);
        }

        public void SendHttpLevelUp(int zhenYanId, NetCustom customData)
        {
            CSZhenYanUpLevel req = new CSZhenYanUpLevel();
            req.zhenYanId = zhenYanId;
            NetManager.Instance.SendHttp(OpDefine.CSZhenYanUpLevel, req, OnSendHttpLevelUp, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void OnSendHttpLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom nc = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCZhenYanUpLevel resp = (SCZhenYanUpLevel)receiveData.GetPacketBody(OpDefine.SCZhenYanUpLevel);
                // The node is updated before the event is sent, so listeners see the new level.
                // The callback receives 0 and the updated node, which is null if the id was
                // unknown.
                ZhenYan zhenYan = UpdateZhenYan(resp.zhenYanItem);
                SendZhenYanChangeEvt();
                if (nc.customDelegate != null)
                {
                    ((LogicDelegate)nc.customDelegate)(0, zhenYan, nc.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, nc);
            }
        }

        public void SendHttpResetZhenFa(NetCustom customData)
        {
            CSZhenFaReset req = new CSZhenFaReset();
            NetManager.Instance.SendHttp(OpDefine.CSZhenFaReset, req, OnSendHttpResetZhenFa, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void OnSendHttpResetZhenFa(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom nc = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCZhenFaReset resp = (SCZhenFaReset)receiveData.GetPacketBody(OpDefine.SCZhenFaReset);
                // The reset is applied locally by rebuilding every formation at level 0; the
                // response body is not read for node data.
                foreach (ZhenFa item in CurPlayerZhenFas.Values)
                {
                    item.ResetData();
                }
                if (nc.customDelegate != null)
                {
                    ((LogicDelegate)nc.customDelegate)(0, null, nc.customObj);
                }
                // Unlike the level-up path, the callback runs before the change event here.
                Instance.SendZhenYanChangeEvt();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, nc);
            }
        }

        /// <summary>
        /// Returns null and refreshes nothing when the id is not in the current player's
        /// formations; otherwise every hero's total attributes are recomputed after the node's own.
        /// </summary>
        public ZhenYan UpdateZhenYan(ZhenYanItem zhenYanItem)
        {
            ZhenYan zhenYan = GetZhenYan(zhenYanItem.zhenYanId);
            if (zhenYan != null)
            {
                zhenYan.UpdateData(zhenYanItem);
                foreach (Hero hero in HeroManager.Instance.GetHeros())
                {
                    hero.UpdateSumAttribute(true);
                }
            }
            return zhenYan;
        }

        void SendZhenYanChangeEvt()
        {
            SceneEvent_GrowTogic_ZhenYanSkillChange evt = new SceneEvent_GrowTogic_ZhenYanSkillChange();
            foreach (int zhenFaId in CurPlayerZhenFas.Keys)
            {
                foreach (int zhenYanId in CurPlayerZhenFas[zhenFaId].ZhenYans.Keys)
                {
                    GrowSkillData gsd = new GrowSkillData();
                    gsd.isUnLock = CurPlayerZhenFas[zhenFaId].ZhenYans[zhenYanId].IsUnlock();
                    gsd.level = CurPlayerZhenFas[zhenFaId].ZhenYans[zhenYanId].Level;
                    // Keyed by node id alone, so the snapshot holds one entry per node across all
                    // formations.
                    evt.skills[zhenYanId] = gsd;
                }
            }
            SceneEventManager.SendEvent(evt);
        }
    }
}
