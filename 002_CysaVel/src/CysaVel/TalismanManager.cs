/*
 * Holds the client-side cache of owned talismans, keyed by talismanId, and wraps the server
 * requests that change it. Each request follows one pattern: a NetCustom carries the caller's
 * LogicDelegate and custom object, NetManager.SendHttp sends the message, and the matching handler
 * updates the cache. On success the handler calls the delegate with 0 and a payload; on failure it
 * passes the packet to LogicCommon.HandleNetError. Query methods read the cache and mostly order
 * results through TalismanDataSorting. InitHeroTalismanData moves a talisman's skill bonuses onto
 * a hero and announces the change through a scene event.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;
using LitJson;
using UnityEngine;

namespace CysaVel
{
    public class TalismanManager
    {
        private static TalismanManager m_instance;
        /// <summary>
        /// The cache every query reads. It is replaced by InittAllTalismanInfo and cleared and
        /// refilled by UpdataTalismanList.
        /// </summary>
        public Dictionary<long, TalismanData> dataList;
        public List<int> unLockMaterial;
        public List<int> unlockHeroList;
        private int m_qualityAutoSelect = 3;
        private long m_lastChoseTalismanId;
        private long m_lastAdvanceTalismanId;
        public List<TalismanComposeInfo> composeList;
        /// <summary>
        /// Created and filled only by MaterialPreceCallback; GetMaterialPrice reads it.
        /// </summary>
        private Dictionary<int, int> materialPriceDict;
        public List<long> m_talismanDecomposeSelectedIds = new List<long>();


        public event Action<TalismanData> onTalismanDataChange;

        public Hero curShowHero;

        /// <summary>
        /// Created on first access. Init gives the new instance empty collections.
        /// </summary>
        public static TalismanManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TalismanManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// After Release, the next Instance access builds a fresh manager with empty collections.
        /// </summary>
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

            dataList = new Dictionary<long, TalismanData>();
            composeList = new List<TalismanComposeInfo>();
            unlockHeroList = new List<int>();
            unLockMaterial = new List<int>();

        }

        /// <summary>
        /// Clears and nulls the four collections made in Init. materialPriceDict and
        /// m_talismanDecomposeSelectedIds are left as they are.
        /// </summary>
        void Destory()
        {
            dataList.Clear();
            dataList = null;

            composeList.Clear();
            composeList = null;

            unlockHeroList.Clear();
            unlockHeroList = null;

            unLockMaterial.Clear();
            unLockMaterial = null;
        }


        /// <summary>
        ///     获取所有英雄的列表 
        /// </summary>
        public List<Hero> GetHeros
        {
            get
            {
                return HeroManager.Instance.GetHeros();
            }
        }

        public int QualityAutoSelect
        {
            get
            {
                return m_qualityAutoSelect;
            }
            set
            {
                m_qualityAutoSelect = value;
            }
        }

        public long LastChoseTalismanId
        {
            get { return m_lastChoseTalismanId; }
            set { m_lastChoseTalismanId = value; }
        }

        /// <summary>
        ///     上一个被升阶/进阶的宝物
        /// </summary>
        public long LastAdvanceTalismanId
        {
            get { return m_lastAdvanceTalismanId; }
            set { m_lastAdvanceTalismanId = value; }
        }

        /// <summary>
        /// Builds a new dictionary and pushes each talisman to its equipped hero before inserting
        /// it. Ids must be unique, because Dictionary.Add throws on a repeated key.
        /// </summary>
        public void InittAllTalismanInfo(List<TalismanInfo> list)
        {
            dataList = new Dictionary<long, TalismanData>();
            foreach (var talismanInfo in list)
            {
                TalismanData data = TalismanData.GetTalismanData(talismanInfo);
                UpdateHeroAttributeWithEquipTalisman(data);
                dataList.Add(data.talismanId, data);
            }
        }

        /// <summary>
        /// Linear scan that returns the first talisman whose equippedHeroId matches, or null.
        /// </summary>
        public TalismanData GetHeroEquipedTalismanData(int heroId)
        {
            foreach (var info in dataList)
            {
                if (info.Value.equippedHeroId == heroId)
                {
                    return info.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps the existing entry when the id is already cached, unlike UpdateTalismanInfo, which
        /// overwrites it.
        /// </summary>
        public void AddTalismanInfo(TalismanData data)
        {
            if (!dataList.ContainsKey(data.talismanId))
            {
                dataList.Add(data.talismanId, data);
            }
        }

        /// <summary>
        /// 根据英雄id获取英雄身上的宝物评分
        /// </summary>
        public int GetTalismanDataScoreByHeroId(Hero _hero)
        {
            TalismanData curHeroTalismanData = GetHeroEquipedTalismanData(_hero.Id);
            if (curHeroTalismanData == null)
            {
                return 0;

            }
            else
            {
                return curHeroTalismanData.score;
            }
        }
        /// <summary>
        /// 获取宝物材料单价
        /// </summary>
        public int GetMaterialPrice(int materialId)
        {
            if (materialPriceDict.ContainsKey(materialId))
            {
                return materialPriceDict[materialId];
            }
            return 20;
        }

        /// <summary>
        /// Inserts or overwrites the converted entry and returns it, so callers can pass the new
        /// object on.
        /// </summary>
        public TalismanData UpdateTalismanInfo(TalismanInfo info)
        {
            var data = TalismanData.GetTalismanData(info);
            dataList[data.talismanId] = data;
            return data;
        }

        public TalismanData GetTalismanInfo(long talismanId)
        {
            if (dataList.ContainsKey(talismanId))
            {
                return dataList[talismanId];
            }
            return null;
        }

        /// <summary>
        /// Only replaces entries already cached; an unknown id is ignored.
        /// </summary>
        public void UpdateTalismanInfo(TalismanData info)
        {
            if (dataList.ContainsKey(info.talismanId))
            {
                dataList[info.talismanId] = info;
            }
        }

        public void ChangeTalismanEquipId(int talismanId, int value)
        {
            if (dataList.ContainsKey(talismanId))
            {
                dataList[talismanId].equippedHeroId = value;
            }
        }

        /// <summary>
        /// Removing an id that is not cached does nothing.
        /// </summary>
        public void RemoveTalismanInfo(long id)
        {
            if (dataList.ContainsKey(id))
            {
                dataList.Remove(id);
            }
        }

        /// <summary>
        ///     获取英雄可以使用的宝物(空闲和佩带的)
        /// </summary>
        public List<TalismanData> GetHeroCanUseTalismanDatas(Hero hero)
        {
            // Keeps free talismans (equippedHeroId 0) and the one on this hero, ordered by quality
            // from high to low.
            List<TalismanData> datas = new List<TalismanData>();
            foreach (var talismanData in dataList)
            {
                if (talismanData.Value.equippedHeroId == 0
                    || talismanData.Value.equippedHeroId == hero.Id)
                {
                    datas.Add(talismanData.Value);
                }
            }
            if (datas.Count != 0)
            {
                datas.Sort((a, b) => { return b.quality.CompareTo(a.quality); });
            }
            return datas;
        }

        /// <summary>
        /// 获取所有的进阶完毕的宝物,已经装备的排在最前面
        /// </summary>
        public List<TalismanData> GetAllAdvancedTalismans()
        {
            // Any talisman with a non-zero level counts as advanced.
            List<TalismanData> tmpList = new List<TalismanData>();
            foreach (var talismanInfo in dataList)
            {
                if (talismanInfo.Value.level != 0)
                {
                    tmpList.Add(talismanInfo.Value);
                }
            }
            return TalismanDataSorting(tmpList);

        }

        /// <summary>
        /// 同品质未进阶的宝物
        /// </summary>
        /// <param name="data">当前想要进阶的宝物</param>
        /// <param name="left">已选择做进阶材料的左边的宝物</param>
        /// <param name="right">已选择做进阶材料的右边的宝物</param>
        public List<TalismanData> GetAllAdvancedMaterials(TalismanData data, TalismanData left, TalismanData right)
        {
            List<TalismanData> tmpList = new List<TalismanData>();
            foreach (var talismanInfo in dataList)
            {
                // Candidates share the target's quality, have not advanced (level 0), exclude the
                // target itself and anything equipped, and skip the two already chosen slots;
                // either slot may be null.
                if (talismanInfo.Value.quality == data.quality
                    && talismanInfo.Value.level == 0
                    && talismanInfo.Value.talismanId != data.talismanId
                    && talismanInfo.Value.equippedHeroId == 0)
                {
                    if (left != null && left.talismanId == talismanInfo.Value.talismanId)
                    {
                        continue;
                    }
                    if (right != null && right.talismanId == talismanInfo.Value.talismanId)
                    {
                        continue;
                    }
                    tmpList.Add(talismanInfo.Value);
                }
            }
            // Candidates are unequipped, so the sorting step only orders them by quality.
            return TalismanDataSorting(tmpList);
        }


        /// <summary>
        /// data排序
        /// </summary>
        private List<TalismanData> TalismanDataSorting(List<TalismanData> list)
        {
            List<TalismanData> tmpList = new List<TalismanData>();
            List<TalismanData> info1 = new List<TalismanData>();
            foreach (var item in list)
            {
                if (item.equippedHeroId > 0)
                {
                    tmpList.Add(item);
                }
                else
                {
                    info1.Add(item);
                }
            }
            if (info1.Count != 0)
            {
                info1.Sort((a, b) => { return b.quality.CompareTo(a.quality); });
            }
            tmpList.AddRange(info1);
            return tmpList;
        }


        /// <summary>
        /// 分解宝物list获取再全部列表里的reward
        /// </summary>
        public void DecomposeTalisman(List<long> m_selectIds, LogicDelegate callBack)
        {
            // Sends the selected ids; the result arrives in OnSendHttpDecomposeTalisman.
            NetCustom tag = new NetCustom();
            tag.customDelegate = callBack;
            CSDecomposeTalismanList cs = new CSDecomposeTalismanList();
            cs.talismanId.AddRange(m_selectIds);
            NetManager.Instance.SendHttp(OpDefine.CSDecomposeTalismanList, cs, OnSendHttpDecomposeTalisman, tag, true, true);
        }
        /// <summary>
        /// Removes the ids the server returns, not the ids that were requested, and converts each
        /// returned item into a Reward. The delegate then receives 0, the reward list and
        /// customObj.
        /// </summary>
        public void OnSendHttpDecomposeTalisman(ReceivedPacket receiveData, bool bSuccess)
        {
            var contain = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var scRsp = (SCDecomposeTalismanList)receiveData.GetPacketBody(OpDefine.SCDecomposeTalismanList);
                for (int i = 0; i < scRsp.talismanId.Count; i++)
                {
                    var talismanId = scRsp.talismanId[i];
                    TalismanManager.Instance.RemoveTalismanInfo(talismanId);
                }

                List<Reward> list = new List<Reward>();
                foreach (var item in scRsp.itemList)
                {
                    list.Add(new Reward(item));
                }
                if (contain.customDelegate != null)
                    ((LogicDelegate)contain.customDelegate)(0, list, contain.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, contain);
            }
        }

        /// <summary>
        /// 出售宝物
        /// </summary>
        public void SellTalisman(List<long> m_selectIds, LogicDelegate callBack)
        {
            NetCustom tag = new NetCustom();
            tag.customDelegate = callBack;
            CSSellTalismanList cs = new CSSellTalismanList();
            cs.talismanId.AddRange(m_selectIds);
            NetManager.Instance.SendHttp(OpDefine.CSSellTalismanList, cs, OnSendHttpSellTalisman, tag, true, true);
        }
        /// <summary>
        /// Handles the sell response the same way as decomposition: returned ids leave the cache,
        /// and the items become rewards.
        /// </summary>
        public void OnSendHttpSellTalisman(ReceivedPacket receiveData, bool bSuccess)
        {
            var contain = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var scRsp = (SCSellTalismanList)receiveData.GetPacketBody(OpDefine.SCSellTalismanList);
                for (int i = 0; i < scRsp.talismanId.Count; i++)
                {
                    var talismanId = scRsp.talismanId[i];
                    TalismanManager.Instance.RemoveTalismanInfo(talismanId);
                }

                List<Reward> list = new List<Reward>();
                foreach (var item in scRsp.itemList)
                {
                    list.Add(new Reward(item));
                }
                if (contain.customDelegate != null)
                    ((LogicDelegate)contain.customDelegate)(0, list, contain.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, contain);
            }
        }

        /// <summary>
        ///     获取所有的英雄的宝物列表 
        /// </summary>
        public List<TalismanData> GetAllTalismanInfo(Dictionary<long, TalismanData> tmpList = null)
        {
            // Copies every cached talisman and orders the copy.
            List<TalismanData> datas = new List<TalismanData>();
            foreach (var talismanData in dataList)
            {
                datas.Add(talismanData.Value);
            }

            return TalismanDataSorting(datas);
        }

        /// <summary>
        /// 服务器推送变化的宝物
        /// </summary>
        public void UpdataTalismanList(List<TalismanInfo> infos)
        {
            // Drops the whole cache before refilling it and skips null conversions. Unlike
            // InittAllTalismanInfo, it does not push data to heroes.
            dataList.Clear();
            for (int i = 0; i < infos.Count; i++)
            {
                var tmp = TalismanData.GetTalismanData(infos[i]);
                if (tmp != null)
                {
                    dataList.Add(tmp.talismanId, tmp);
                }
            }
        }

        /// <summary>
        /// 服务器同步宝物
        /// </summary>
        public void SyncPlayerTalisman(List<ItemChange> itemsChange)
        {
            // A single goods change of the baowu type is enough: the loop stops and the whole
            // talisman list is fetched again without a callback.
            bool isNeedSyncItem = false;
            for (int i = 0; i < itemsChange.Count; i++)
            {
                if (itemsChange[i].classId == (int)DictClassEnum.Goods)
                {
                    var model = DictDataManager.Instance.dictGoods.GetModel(itemsChange[i].objId);
                    if (model.goodsTypeId == (int)DictGoodsTypeEnum.baowu)
                    {
                        isNeedSyncItem = true;
                        break;
                    }
                }
            }
            if (isNeedSyncItem)
            {
                GetTalismanInfo(null);
            }
        }

        public void OpenComposePage()
        {
            CSGetComposeList cs = new CSGetComposeList();
            NetManager.Instance.SendHttp(OpDefine.CSGetComposeList, cs, ComposeListCallback);
        }

        /// <summary>
        /// The compose page opens only after a successful response with a body, once composeList
        /// has been replaced.
        /// </summary>
        void ComposeListCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                var scRsp = (SCGetComposeList)receiveData.GetPacketBody(OpDefine.SCGetComposeList);
                if (scRsp != null)
                {
                    composeList = TalismanComposeInfo.GetList(scRsp.composeInfos);
                    UIPageManager.Instance.OpenPage("Talisman/UITalismanCompoundPage");
                }
            }
            else
            {
                LogFact.Inst().LogError("获取信息失败！");
            }
        }

        public void GetTalismanMaterialPrice()
        {
            CSGetRubyExchageList cs = new CSGetRubyExchageList();
            NetManager.Instance.SendHttp(OpDefine.CSGetRubyExchageList, cs, MaterialPreceCallback);
        }

        /// <summary>
        /// Builds a fresh price table. If a goodsId appears twice, its first price is kept.
        /// </summary>
        void MaterialPreceCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                var scRsp = (SCGetRubyExchageList)receiveData.GetPacketBody(OpDefine.SCGetRubyExchageList);
                if (scRsp != null)
                {
                    materialPriceDict = new Dictionary<int, int>();
                    var rubyList = scRsp.rubyExchanges;
                    foreach (var item in rubyList)
                    {
                        if (!materialPriceDict.ContainsKey(item.goodsId))
                        {
                            materialPriceDict.Add(item.goodsId, item.price);
                        }
                    }
                }
            }
            else
            {
                LogFact.Inst().LogError("获取材料价格信息失败！");
            }
        }

        public void ResetTalismanAtt(long talismanId, bool isAutoRuby, LogicDelegate callBack, object customData = null)
        {
            NetCustom tag = new NetCustom();
            tag.customDelegate = callBack;
            tag.customObj = customData;
            CSResetTalismanFixedAndRandomAttr cs = new CSResetTalismanFixedAndRandomAttr();
            cs.isAutoSpendRuby = isAutoRuby;
            cs.talismanId = talismanId;
            NetManager.Instance.SendHttp(OpDefine.CSResetTalismanFixedAndRandomAttr, cs, OnSendHttpResetTalismanAtt, tag, true, true);
        }
        /// <summary>
        /// After the upsert, the delegate receives the cached object for the returned id.
        /// </summary>
        private void OnSendHttpResetTalismanAtt(ReceivedPacket receiveData, bool bSuccess)
        {
            var contain = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var scRsp = (SCResetTalismanFixedAndRandomAttr)receiveData.GetPacketBody(OpDefine.SCResetTalismanFixedAndRandomAttr);
                UpdateTalismanInfo(scRsp.talismanInfo);
                if (contain.customDelegate != null)
                    ((LogicDelegate)contain.customDelegate)(0, dataList[scRsp.talismanInfo.talismanId], contain.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, contain);
            }
        }

        public void AutoResetTalismanAtt(long talismanId, bool isAutoRuby, List<int> targetAttList, LogicDelegate callBack, object customData = null)
        {
            NetCustom tag = new NetCustom();
            tag.customDelegate = callBack;
            tag.customObj = customData;
            SendHttpAutoResetTalismanAtt(talismanId, isAutoRuby, targetAttList, tag);
        }

        /// <summary>
        /// Wraps each target attribute id in a TargetOfResetTalismanAttr entry. The response
        /// handler passes scRsp.isOK to the delegate instead of talisman data.
        /// </summary>
        void SendHttpAutoResetTalismanAtt(long talismanId, bool isAutoRuby, List<int> targetAttList, NetCustom customData)
        {
            CSAutoResetTalismanFixedAndRandomAttr cs = new CSAutoResetTalismanFixedAndRandomAttr();

            cs.talismanId = talismanId;
            cs.isAutoSpendRuby = isAutoRuby;
            for (int i = 0; i < targetAttList.Count; i++)
            {
                PB.TargetOfResetTalismanAttr target = new PB.TargetOfResetTalismanAttr();
                target.attrId = targetAttList[i];
                cs.targetOfResetAttrList.Add(target);
            }
            NetManager.Instance.SendHttp(OpDefine.CSAutoResetTalismanFixedAndRandomAttr, cs, OnSendHttpAutoResetTalismanAtt, customData, true, true);
        }
        private void OnSendHttpAutoResetTalismanAtt(ReceivedPacket receiveData, bool isSucceed)
        {
            var contain = (NetCustom)receiveData.userCustomData;
            if (isSucceed)
            {
                var scRsp = (SCAutoResetTalismanFixedAndRandomAttr)receiveData.GetPacketBody(OpDefine.SCAutoResetTalismanFixedAndRandomAttr);
                UpdateTalismanInfo(scRsp.talismanInfo);
                if (contain.customDelegate != null)
                    ((LogicDelegate)contain.customDelegate)(0, scRsp.isOK, contain.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, contain);
            }
        }
        public void SaveTalismanResetAtt(long talismanId, LogicDelegate callBack, object customData = null)
        {
            NetCustom tag = new NetCustom();
            tag.customDelegate = callBack;
            tag.customObj = customData;
            SendHttpSaveTalismanResetAtt(talismanId, tag);
        }
        void SendHttpSaveTalismanResetAtt(long talisamanId, NetCustom netCustom)
        {
            CSSaveTalismanFixedAndRandomAttrResetResult cs = new CSSaveTalismanFixedAndRandomAttrResetResult();
            cs.talismanId = talisamanId;
            NetManager.Instance.SendHttp(OpDefine.CSSaveTalismanFixedAndRandomAttrResetResult, cs, OnSendHttpSaveTalismanResetAtt, netCustom, true, true);
        }
        /// <summary>
        /// Saving also pushes the updated talisman to its equipped hero, which the two reset
        /// handlers do not do.
        /// </summary>
        private void OnSendHttpSaveTalismanResetAtt(ReceivedPacket receiveData, bool isSucceed)
        {
            var contain = (NetCustom)receiveData.userCustomData;
            if (isSucceed)
            {
                var scRsp = (SCSaveTalismanFixedAndRandomAttrResetResult)receiveData.GetPacketBody(OpDefine.SCSaveTalismanFixedAndRandomAttrResetResult);
                UpdateHeroAttributeWithEquipTalisman(UpdateTalismanInfo(scRsp.talismanInfo));
                if (contain.customDelegate != null)
                    ((LogicDelegate)contain.customDelegate)(0, dataList[scRsp.talismanInfo.talismanId], contain.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, contain);
            }
        }

        public void GetTalismanInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom tag = new NetCustom();
            tag.customDelegate = callBack;
            tag.customObj = customData;
            SendHttpGetTalismanInfo(tag);
        }
        void SendHttpGetTalismanInfo(NetCustom netCustom)
        {
            CSGetTalismanInfos cs = new CSGetTalismanInfos();
            NetManager.Instance.SendHttp(OpDefine.CSGetTalismanInfos, cs, OnSendHttpGetTalismanInfo, netCustom, true, true);
        }
        /// <summary>
        /// Replaces the cache with the server list, then calls the delegate with a null payload.
        /// </summary>
        private void OnSendHttpGetTalismanInfo(ReceivedPacket receiveData, bool isSucceed)
        {
            var contain = (NetCustom)receiveData.userCustomData;
            if (isSucceed)
            {
                var scRsp = (SCGetTalismanInfos)receiveData.GetPacketBody(OpDefine.SCGetTalismanInfos);
                UpdataTalismanList(scRsp.talismanInfos);
                if (contain.customDelegate != null)
                    ((LogicDelegate)contain.customDelegate)(0, null, contain.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, contain);
            }
        }

        public void InitHeroTalismanData(TalismanData data, Hero hero, bool hardRefresh = false)
        {
            // Nothing to do when neither the new data nor the hero has a talisman.
            if (data == null && hero.Talisman == null)
            {
                return;
            }

            // Same id and same score count as unchanged, unless hardRefresh forces the update.
            if (data != null && hero.Talisman != null && data.talismanId == hero.Talisman.talismanId && data.score == hero.Talisman.score && !hardRefresh)
            {
                return;
            }

            // Applies only when removing a talisman (data null) or when data is equipped to this
            // hero. A talisman equipped to another hero changes nothing.
            if (data == null || (data != null && data.equippedHeroId == hero.Id))
            {
                // The old skin ids are captured before hero.Talisman is replaced, so the event can
                // report them.
                int defaultSkinId = 0;
                string scoreSkinID = string.Empty;
                if (hero.Talisman != null)
                {
                    defaultSkinId = hero.Talisman.SkinId;
                    scoreSkinID = hero.Talisman.ScoreSkinId;
                    // Undoes the old talisman's skill bonuses. An entry applies when its career is
                    // Normal or matches the hero's career, and its HeroID is 0 or this hero.
                    // SkillId -1 means every skill: Level 2 on a hero with three skills lowers
                    // each ExtraLevel by 2.
                    for (int index = 0; index < hero.Talisman.ImproveSkill.Count; ++index)
                    {
                        var improve = hero.Talisman.ImproveSkill[index];
                        if (improve.Career == Battle.Engine.CareeEnum.Normal || improve.Career == (Battle.Engine.CareeEnum)hero.Model.careerId)
                        {
                            if (improve.HeroID == 0 || improve.HeroID == hero.Id)
                            {
                                if (improve.SkillId == -1)
                                {
                                    foreach (var skill in hero.Skills.Values)
                                    {
                                        skill.ExtraLevel -= improve.Level;
                                    }
                                }
                                else if (hero.Skills.ContainsKey(improve.SkillId))
                                {
                                    hero.Skills[improve.SkillId].ExtraLevel -= improve.Level;
                                }
                            }
                        }
                    }
                }

                hero.Talisman = data;

                // The new talisman adds bonuses under the same matching rules, but only while
                // CurDurability is above 0. At 0 durability it grants no skill levels.
                if (hero.Talisman != null && hero.Talisman.CurDurability > 0)
                {
                    for (int index = 0; index < hero.Talisman.ImproveSkill.Count; ++index)
                    {
                        var improve = hero.Talisman.ImproveSkill[index];
                        if (improve.Career == Battle.Engine.CareeEnum.Normal || improve.Career == (Battle.Engine.CareeEnum)hero.Model.careerId)
                        {
                            if (improve.HeroID == 0 || improve.HeroID == hero.Id)
                            {
                                if (hero.Skills != null)
                                {
                                    if (improve.SkillId == -1)
                                    {
                                        foreach (var skill in hero.Skills.Values)
                                        {
                                            skill.ExtraLevel += improve.Level;
                                        }
                                    }
                                    else if (hero.Skills.ContainsKey(improve.SkillId))
                                    {
                                        hero.Skills[improve.SkillId].ExtraLevel += improve.Level;
                                    }
                                }
                            }
                        }
                    }
                }
               
                // Attributes are recomputed after both the removal and the addition passes.
                hero.UpdateSumAttribute(true);

                var changeEvent = new SceneEvent_GrowToLogin_TalismanChange();
                changeEvent.herdID = hero.Id;
                // With hardRefresh, -1 is sent in place of the previous skin id.
                if (hardRefresh)
                {
                    changeEvent.oldSkinId = -1;
                }
                else
                {
                    changeEvent.oldSkinId = defaultSkinId;
                }
                changeEvent.oldScoreSkinId = scoreSkinID;
                changeEvent.scale = hero.Model.talismanScale;
                changeEvent.talismanData = hero.Talisman;
                SceneEventManager.SendEvent(changeEvent);
            }
        }

        /// <summary>
        /// 更新正在使用的英雄的宝物，
        /// </summary>
        /// <param name="data"></param>
        /// <param name="hardRefresh">是否强制刷新</param>
        public void UpdateHeroAttributeWithEquipTalisman(TalismanData data, bool hardRefresh = false)
        {
            // Only equipped talismans (id above 0) whose hero HeroManager can find reach
            // InitHeroTalismanData.
            if (data != null && data.equippedHeroId > 0)
            {
                Hero hero = HeroManager.Instance.GetHero(data.equippedHeroId);
                if (hero != null)
                {
                    InitHeroTalismanData(data, hero, hardRefresh);
                }
            }
        }
    }
}
