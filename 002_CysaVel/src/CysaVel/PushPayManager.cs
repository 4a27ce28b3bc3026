/*
 * Decides when to ask the server about a pushed payment offer and shows the offer when the server
 * agrees. Scene events count failures per dungeon and per arena opponent. Callers then pass a
 * condition id to ReachCondition, which checks those counters, or hero and equipment data recorded
 * earlier, against thresholds from the push-pay condition table. When a condition holds, an HTTP
 * request carries the condition id and a parameter string, and that condition's local data is
 * reset at once. The reply either opens the payment page, through a PushPayInfo holding converted
 * and raw rewards, or marks the condition as maxed so no further requests go out for it.
 */
using UnityEngine;
using System.Collections.Generic;

using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class PushPayInfo
    {


        public PayPushParam param;
        public List<PushPayReward> rewardList;
        public string paymentId;

        /// <summary>
        /// Raw protocol rewards kept from the check reply so a cancel request can send them back
        /// unchanged.
        /// </summary>
        private List<CysaVel.PB.PushPayReward> pbRewardList; //网络协议中的RewardList
        public PushPayInfo()
        {
        }

        /// <summary>
        /// Appends the stored raw rewards to the given list instead of replacing it, and does
        /// nothing while no raw list is stored.
        /// </summary>
        public void SetPBPushPayReward(List<CysaVel.PB.PushPayReward> list)
        {
            if (pbRewardList == null)
                return;
            for (int i = 0; i < pbRewardList.Count; i++)
            {
                list.Add(pbRewardList[i]);
            }
        }
 
        /// <summary>
        /// Keeps the same parameter object that was sent, so a later cancel reports the same
        /// condition and parameter string.
        /// </summary>
        public static PushPayInfo GenerateFormPB(SCCheckPushPay msg, PayPushParam param)
        {
            PushPayInfo info = new PushPayInfo();
            info.param = param;
            info.paymentId = msg.paymentId;
            info.rewardList = PushPayReward.GenerateListFormPB(msg.pushPayRewards);

            info.pbRewardList = msg.pushPayRewards;
            return info;
        }
    }

    public class PushPayReward
    {
        public string id;
        public Reward reward;
        public int price;

        public PushPayReward()
        {
        }


        /// <summary>
        /// Converts each protocol entry into the client type in order; rewardId becomes id and the
        /// protocol reward is wrapped in a Reward.
        /// </summary>
        public static List<PushPayReward> GenerateListFormPB(List<CysaVel.PB.PushPayReward> list)
        {
            List<PushPayReward> result = new List<PushPayReward>();
            for (int i = 0; i < list.Count; i++)
            {
                PushPayReward punReward = new PushPayReward();
                punReward.id = list[i].rewardId;
                punReward.price = list[i].price;
                punReward.reward = new Reward(list[i].reward);
                result.Add(punReward);
            }
            return result;
        }
    }

    public class PayPushParam
    {
        public DictPushPayConditionEnum conditionId;
        /// <summary>
        /// Free-form string sent with the condition. It is empty for the failure conditions, the
        /// hero id for GetHero, or the comma-joined equipment data for the material conditions.
        /// </summary>
        public string param;
    }

    public class PushPayManager
    {
        /// <summary>
        /// Mirrors the numeric checkResult values in the server reply; only Push and
        /// NotPush_ReachMaxCount are acted on.
        /// </summary>
        private enum CheckResult
        {
            NotPush = 0,
            NotPush_ReachMaxCount = 1,
            Push = 10,
        }

 
        private static PushPayManager m_instance;
        /// <summary>
        /// Conditions the server reported as at their maximum. They are kept for the life of the
        /// instance, so later checks for them are skipped without a request.
        /// </summary>
        private HashSet<DictPushPayConditionEnum> m_isReachMaxCount = new HashSet<DictPushPayConditionEnum>();

        /// <summary>
        /// Failure counts keyed by dungeon id, filled by scene events and replaced with an empty
        /// map after each send for that condition.
        /// </summary>
        private Dictionary<int , int > m_fubenFailCondtion = new Dictionary<int, int>();
        /// <summary>
        /// Failure counts keyed by the arena event's playid, handled the same way as the dungeon
        /// counts.
        /// </summary>
        private Dictionary<long , int> m_arenaFailCondition = new Dictionary<long, int>();

        /// <summary>
        /// Hero id recorded by IsSuccessGetHero; -1 means none has been recorded.
        /// </summary>
        private int m_heroid = -1;
        /// <summary>
        /// Equipment data string recorded by CheckEquipGoodsGetCondiId and shared by both material
        /// conditions.
        /// </summary>
        private string m_EquipData = string.Empty;
        /// <summary>
        /// Created on first access, which also registers the scene-event handlers. An access after
        /// Release creates a fresh instance with empty counters and an empty maxed set.
        /// </summary>
        public static PushPayManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PushPayManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Unregisters the handlers and drops the counter maps before clearing the static
        /// reference, so later events no longer reach the old instance.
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
            RegisterEvent();
        }

        private void RegisterEvent()
        {
            SceneEventManager.Register(SceneEvent.Type.SEVT_PushPayCondition_FubenFail, SetFubenFailConditionData);
            SceneEventManager.Register(SceneEvent.Type.SEVT_PushPayCondition_ArenaFail, SetArenaFailConditionData);
        }


        private void Destory()
        {
            UnRegister();
            ReleaseData();
        }

        private void UnRegister()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEVT_PushPayCondition_FubenFail , SetFubenFailConditionData);
            SceneEventManager.UnRegister(SceneEvent.Type.SEVT_PushPayCondition_ArenaFail , SetArenaFailConditionData);
             
        }

        private void ReleaseData()
        {
             
            m_fubenFailCondtion = null;
            m_arenaFailCondition = null;
        }

        /// <summary>
        /// Each failure condition sends only when its counter check passes. GetHero and the
        /// material conditions send whatever data was recorded earlier, so the matching recording
        /// method must run first; otherwise the default -1 or empty string is sent.
        /// </summary>
        public void ReachCondition(DictPushPayConditionEnum condId)//判断条件是否成立
        {
            switch (condId)
            {
                case DictPushPayConditionEnum.FubenFail:
                    if (IsSuccessFubenFail())
                    {
                        CanSendSerPushPay(condId, string.Empty);
                    }
 
                    break;
                case DictPushPayConditionEnum.ArenaFail:
                    if ( IsSuccessArenaFail() )
                    {
                        CanSendSerPushPay(condId, string.Empty);
                    }
 
                    break;
                case DictPushPayConditionEnum.AdventureFail:
                    if (IsSuccessBreakFail())
                    {
                        CanSendSerPushPay(condId, string.Empty);
                    }
                    break;
                case DictPushPayConditionEnum.GetHero:
                    
                    CanSendSerPushPay(condId , m_heroid.ToString());
                    break;
                case DictPushPayConditionEnum.GetJadeMaterial:
                    CanSendSerPushPay(condId, m_EquipData.ToString());
                    break;
                case DictPushPayConditionEnum.GetEquipQualityMaterial:
                    break;
                case DictPushPayConditionEnum.GetWeaponMaterial:
                    CanSendSerPushPay(condId, m_EquipData.ToString());
                    break;
               
            }
        }


        /// <summary>
        /// Resets the condition's data right after starting the request, without waiting for the
        /// reply. Counters therefore restart from zero whether or not the server decides to push.
        /// </summary>
        private void CanSendSerPushPay(DictPushPayConditionEnum condId, string data)
        {
            LogFact.Inst().LogError("pushpay conditionid " + condId + "is success");
            PayPushParam ppp = new PayPushParam();
            ppp.conditionId = condId;
             ppp.param= data;
            CheckPushPay(ppp);
            ResetData(condId);
        }


        public void ResetData(DictPushPayConditionEnum condId)
        {
            switch (condId)
            {
                case DictPushPayConditionEnum.FubenFail:
                    m_fubenFailCondtion = new Dictionary<int, int>();
 
                    break;
                case DictPushPayConditionEnum.ArenaFail:
                    m_arenaFailCondition = new Dictionary<long , int>();
 
                    break;
                case DictPushPayConditionEnum.GetHero:
                    m_heroid = -1;
 
                    break;
                case DictPushPayConditionEnum.GetJadeMaterial:
                    m_EquipData = string.Empty;                    
                    break;
                case DictPushPayConditionEnum.GetWeaponMaterial:
                    m_EquipData = string.Empty;
 
                    break;
                
            }
        }
        public void Pay(string paymentId, string pushPayRewardId)
        {
            PaymentManager.Instance.Pay(paymentId, pushPayRewardId);
        }
 
        /// <summary>
        /// Skips the request entirely for conditions already known to be at their maximum.
        /// </summary>
        public void CheckPushPay(PayPushParam param)
        {
            if (IsReachMaxPushCount(param.conditionId))
                return;
            SendHttpCheckPushPay(param);

        }

        public void CancelPay(PushPayInfo info)
        {
            SendHttpCancelPay(info);
        }
         

        /// <summary>
        /// The parameter object is passed as custom data so the reply handler can recover which
        /// condition this request was for.
        /// </summary>
        private void SendHttpCheckPushPay(PayPushParam param)
        {
            CSCheckPushPay sendMsg = new CSCheckPushPay();  
            sendMsg.behaviorId = (int)param.conditionId;
            sendMsg.param = param.param;
            sendMsg.platformId = PlatformSDK.Instance.PlatformId;
            NetManager.Instance.SendHttp(OpDefine.CSCheckPushPay,
                                                sendMsg
                                            ,new HttpHandler(OnSendHttpCheckPushPay),
                                            param  ,true,true);
        }

        /// <summary>
        /// Failed requests are ignored. On Push, the reply and the original parameter become a
        /// PushPayInfo and the payment page opens. On NotPush_ReachMaxCount, the condition is
        /// remembered so CheckPushPay stops asking. Any other result does nothing.
        /// </summary>
        private void OnSendHttpCheckPushPay(ReceivedPacket receiveData, bool bSuccess)
        {
            
            PayPushParam param = receiveData.userCustomData as PayPushParam;
            if (bSuccess)
            {
                SCCheckPushPay msg = receiveData.GetPacket(OpDefine.SCCheckPushPay).kBody as SCCheckPushPay;

                if ((int)CheckResult.Push == msg.checkResult)
                {
                    PushPayInfo info = PushPayInfo.GenerateFormPB(msg, param);
                    PopPushPayDialog(info);
                }
                else if ((int)CheckResult.NotPush_ReachMaxCount == msg.checkResult)
                {
                    if (!m_isReachMaxCount.Contains(param.conditionId))
                    {
                        m_isReachMaxCount.Add(param.conditionId);
                    }
                }
            }
        }


        /// <summary>
        /// Echoes the condition, parameter, payment id and raw rewards from the original offer back
        /// to the server.
        /// </summary>
        private void SendHttpCancelPay( PushPayInfo info)
        {
            CSCancelPushPay sendMsg = new CSCancelPushPay();
            sendMsg.behaviorId = (int)info.param.conditionId;
            sendMsg.param = info.param.param;
            sendMsg.paymentId = info.paymentId;
            info.SetPBPushPayReward(sendMsg.pushPayRewards);
            NetManager.Instance.SendHttp(OpDefine.CSCancelPushPay,
                                                sendMsg,
                                                new HttpHandler(OnSendHttpCancelPay), null, false, false);
        }


        private void OnSendHttpCancelPay(ReceivedPacket receiveData, bool bSuccess)
        {
         
        }

        #region 

        private bool IsReachMaxPushCount(DictPushPayConditionEnum conditionId)
        {
            return m_isReachMaxCount.Contains(conditionId);
        }

        #endregion


        private void PopPushPayDialog(PushPayInfo info)
        {
            UIGrowPayPage.OpenGrowPayPage(info);
        }


        #region 条件成立
        /// <summary>
        /// Increments the failure count for the event's dungeon, starting at 1 on its first
        /// failure; e.g. three failures of dungeon 101 give {101: 3}.
        /// </summary>
        private void SetFubenFailConditionData(SceneEvent evt)
        {
            SEVT_PushPayCondition_FubenFail e = evt as SEVT_PushPayCondition_FubenFail;
            if (m_fubenFailCondtion.ContainsKey(e.fubenid))
            {
                m_fubenFailCondtion[e.fubenid] = m_fubenFailCondtion[e.fubenid] + 1;
            }
            else
            {
                m_fubenFailCondtion.Add(e.fubenid, 1);
            }
        }

        /// <summary>
        /// Same counting as for dungeons, keyed by the event's playid.
        /// </summary>
        private void SetArenaFailConditionData(SceneEvent evt)
        {
            SEVT_PushPayCondition_ArenaFail e = evt as SEVT_PushPayCondition_ArenaFail;
            if (m_arenaFailCondition.ContainsKey(e.playid))
            {
                m_arenaFailCondition[e.playid] = m_arenaFailCondition[e.playid] + 1;
            }
            else
            {
                m_arenaFailCondition.Add(e.playid, 1);
            }

        }

        #endregion


        #region 返回条件是否成立
        /// <summary>
        /// True as soon as any single dungeon's count reaches the threshold from condition entry 1;
        /// failures spread across dungeons are not summed. E.g. with threshold 3, {101: 2, 102: 3}
        /// returns true, while {101: 2, 102: 2} returns false.
        /// </summary>
        private bool IsSuccessFubenFail()
        {
            int failCount = Convert.ToInt(DictDataManager.Instance.dictPushPayCondition.Dict[1].param1);
            foreach (int val in m_fubenFailCondtion.Values)
            {
                if (val >= failCount)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Same rule as the dungeon check, using condition entry 2 and the per-opponent counts.
        /// </summary>
        private bool IsSuccessArenaFail()
        {
            int failCount = Convert.ToInt(DictDataManager.Instance.dictPushPayCondition.Dict[2].param1);
            foreach (int val in m_arenaFailCondition.Values)
            {
                if (val >= failCount)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when both break-through records exist, every hero in CurHeroProp is dead, and
        /// the current level is below YesTodayLevel. An empty hero map passes the death check.
        /// </summary>
        private bool IsSuccessBreakFail()
        {
            BreakThroughInfo binfo = BreakThroughManager.Instance.CurInfo;
            BreakThroughBattleInfo bbInfo = BreakThroughManager.Instance.BattleInfo;
            if (binfo != null && bbInfo != null)
            {
                //算全部死亡
                foreach (SimpleHeroProp shp in binfo.CurHeroProp.Values)
                {
                    if (shp.IsDead == false)
                        return false;
                }
                if (binfo.CurLevel.Level < binfo.YesTodayLevel)
                    return true;

            }
            return false;
        }

        #region 得到英雄
        /// <summary>
        /// Reads the minimum aptitude and star count from condition entry 4. A hero meeting both is
        /// stored, so a later ReachCondition(GetHero) sends its id. A hero that fails leaves any
        /// earlier stored id in place.
        /// </summary>
        public bool IsSuccessGetHero(Hero h)
        {
            int apt = Convert.ToInt(DictDataManager.Instance.dictPushPayCondition.Dict[4].param1);
            int starCount = Convert.ToInt(DictDataManager.Instance.dictPushPayCondition.Dict[4].param2);
            if (h.Model.aptitude >= apt && h.Star >= starCount)
            {
                m_heroid = h.Id;
                return true;
            }
            return false;
        }

        #endregion

        #region 装备白金\橙色材料



        /// <summary>
        /// Checks rewards in order and triggers at most one condition per call, for the first
        /// reward that maps to one. The returned int is cast to the condition enum.
        /// </summary>
        public void IsNeedSendEquipCondiPush(List<Reward> rs)
        {
            if (rs == null)
                return;
            foreach (Reward r in rs)
            {
                int  condiId = CheckEquipGoodsGetCondiId(r.ClassId, r.ObjId, r.Num);
                if (condiId != -1)
                {
                    Instance.ReachCondition((DictPushPayConditionEnum)condiId);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns -1 unless the reward is class 2 and its goods model has type 8. The heavy-iron
        /// item returns 7 without recording equipment data. Otherwise each hero's equipment in
        /// slots 1, 2 and 6 is checked in that order. If a piece is below max star, the next star's
        /// cost list is scanned for this goods item. On a match the string "heroId,itemId,equipId"
        /// is stored, e.g. "12,3005,77", and 6 is returned for slots 1 and 2, or 5 for slot 6.
        /// </summary>
        private int CheckEquipGoodsGetCondiId(int classId, int objId, int num)
        {
            if (2 != classId)
                return -1;
            DictGoods.Model gm = Goods.GetGoodsModel(objId);
            if (gm == null)
                return -1;
            if (gm.goodsTypeId != 8)
                return -1;
            if (objId == Goods.HeavyIronObjId)
            {
                return 7;
            }
            //是白石或者橙石材料
          List<Hero> heroList =  HeroManager.Instance.GetHeros();
          foreach (Hero h in heroList)
          {
              Equip hat = h.Equips[1];
              if (hat.StarId < hat.GetMaxStar())
              {
                  List<DictPartUnitStarUp.Model> ms = hat.GetStarUpCost(hat.StarId + 1);
                  foreach (DictPartUnitStarUp.Model m in ms)
                  {
                      if (m.classId == (int)DictClassEnum.Goods && m.obj == objId)
                      {
                          m_EquipData = hat.HeroId + "," + m.obj + "," + hat.Id;
                          return 6;//返回装备的强化条件ID,并且记录下装备的数据
                      }
                  }
              }
              Equip jewely = h.Equips[2];
              if (jewely.StarId < jewely.GetMaxStar())
              {
                  List<DictPartUnitStarUp.Model> ms = jewely.GetStarUpCost(jewely.StarId + 1);
                  foreach (DictPartUnitStarUp.Model m in ms)
                  {
                      if (m.classId == (int)DictClassEnum.Goods && m.obj == objId)
                      {
                          m_EquipData = jewely.HeroId + "," + m.obj + "," + jewely.Id;
                          return 6;//返回装备的强化条件ID,并且记录下装备的数据
                      }
                  }
              }
              Equip weapon = h.Equips[6];
              if (weapon.StarId < weapon.GetMaxStar())
              {
                  List<DictPartUnitStarUp.Model> ms = weapon.GetStarUpCost(weapon.StarId + 1);
                  foreach (DictPartUnitStarUp.Model m in ms)
                  {
                      if (m.classId == (int)DictClassEnum.Goods && m.obj == objId)
                      {
                          m_EquipData = weapon.HeroId + "," + m.obj + "," + weapon.Id;
                          return 5;//返回神兵的强化条件ID,并且记录下装备的数据
                      }
                  }
              }
          }
            return -1;
        }
        #endregion
        #endregion
    }


    #region 推送支付相关事件


    /// <summary>
    /// Raised with the failed dungeon's id; the manager's handler adds one to that id's count.
    /// </summary>
    public class SEVT_PushPayCondition_FubenFail : SceneEvent
    {
        public int fubenid;
        public SEVT_PushPayCondition_FubenFail() : base(SceneEvent.Type.SEVT_PushPayCondition_FubenFail) { }
    }

      /// <summary>
      /// Raised with the arena playid; each event adds one to that key's count.
      /// </summary>
      public class SEVT_PushPayCondition_ArenaFail : SceneEvent
      {
          public long playid;
          public SEVT_PushPayCondition_ArenaFail()
              : base(SceneEvent.Type.SEVT_PushPayCondition_ArenaFail)
          {
          }
      }
    #endregion
}
