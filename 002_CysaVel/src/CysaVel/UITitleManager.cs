/*
 * Keeps the player's title (chenghao) logic in a lazily created singleton. It sends the title-list
 * and title-purpose HTTP requests. On success it updates the Chenghao dictionary of
 * UserManager.Instance.CurPlayer and then passes the reply to the caller's LogicDelegate with code
 * 0. Each request carries the caller's delegate and custom object in a NetCustom, which the
 * receive handler reads back from userCustomData; failures go to LogicCommon.HandleNetError.
 * ChengHaoCopyData is written by the title page when a title is shown and read when a wear
 * succeeds, to describe the new title in a change event.
 */
using CysaVel;
using CysaVel.PB;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class UITitleManager
    {
        /// <summary>
        /// Name, level and art of the title last shown on the title page; copied into the change
        /// event after a wear succeeds.
        /// </summary>
        public class ChengHaoData
        {
            public int chengHaoId;
            public int level;
            public string chengHaoName;
            public string chengHaoPic;
            public string chengHaoIcon;
        }

        public class TitleDictData
        {
            public int titleId;
            public int level;
            public bool isActivity;
            public bool isWear;
            public int validtime;
            public long endTime;
        }

        private static UITitleManager m_instance;

        private PlayerTypeEnum titleType;

        private ChengHaoData m_chengHaoData = new ChengHaoData();

        public UITitleManager()
        {
        }

        /// <summary>
        /// Builds the instance on first access; after Release, the next access builds a fresh one.
        /// </summary>
        public static UITitleManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UITitleManager();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Calls Destory only when an instance exists, and clears the field in every case.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance=null;
        }

        private void Init()
        {
        }

        private void Destory()
        {
        }

        public PlayerTypeEnum TitleType
        {
            get
            {
                return titleType;
            }
            set
            {
                titleType = value;
            }
        }

        public ChengHaoData ChengHaoCopyData
        {
            get
            {
                return m_chengHaoData;
            }
            set
            {
                m_chengHaoData = value;
            }
        }

        /// <summary>
        /// Shows the head label when the name or the picture is non-empty, and hides it with empty
        /// values otherwise. Only string.Empty is tested, so a null argument counts as non-empty.
        /// </summary>
        public void SetTitleType(Battle.HeadInfo3D headInfoBar, string titleName, int titleLevel, string titlePic, string titleIcon, bool isLocalPlayer)
        {
            if (titleName != string.Empty || titlePic !=string.Empty)
            {
                headInfoBar.SetFengCeLab(true, titleName, titleLevel, titlePic, titleIcon, isLocalPlayer);
            }
            else
            {
                headInfoBar.SetFengCeLab(false, string.Empty, 0, string.Empty, string.Empty, false);
            }   
        }

        //获取称号列表
        public void GetTitleList(bool isFresh, LogicDelegate callBack, bool isShow = true, object customData = null)
        {
            // isFresh is sent as the packet's isRefresh flag, and isShow is forwarded to SendHttp
            // unchanged.
            NetCustom net = new NetCustom();
            net.customDelegate = callBack;
            net.customObj = customData;
            SendHttpGetTitleList(isFresh, net, isShow);
        }

        public void SendHttpGetTitleList(bool isFresh, NetCustom custom, bool isShow)
        {
            CSGetTitleList m_packet = new CSGetTitleList();
            m_packet.isRefresh = isFresh;
            NetManager.Instance.SendHttp(OpDefine.CSGetTitleList, m_packet, ReceiveHttpGetTitleList, custom, isShow, true, NetManager.SEND_TYR_COUNT);
        }

        public void ReceiveHttpGetTitleList(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom attached at send time comes back here as userCustomData.
            NetCustom net = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCGetTitleList packet = receiveData.GetPacketBody(OpDefine.SCGetTitleList) as SCGetTitleList;
                // The reply's info is copied into a new list before being handed to the callback.
                List<TitleInfo> infoList = new List<TitleInfo>();
                infoList.AddRange(packet.info);
                if (net.customDelegate != null)
                {
                    ((LogicDelegate)net.customDelegate)(0, infoList, net.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, net);
            }
        }

        /// <summary>
        /// Purpose codes as sent by the title page: 1 wear, 2 activate, 3 unwear, 4 deactivate. The
        /// handler below acts on these four.
        /// </summary>
        public void PurposeTitle(int type, int titleId, LogicDelegate callBack, object customData = null)
        {
            NetCustom net = new NetCustom();
            net.customDelegate = callBack;
            net.customObj = customData;
            SendHttpPurpose(type,titleId, net);
        }

        public void SendHttpPurpose(int type,int titleId, NetCustom custom)
        {
            CSPurposeTitle m_packet = new CSPurposeTitle();
            m_packet.purpose = type;
            m_packet.titleId = titleId;
            NetManager.Instance.SendHttp(OpDefine.CSPurposeTitle, m_packet, ReceiveHttpPurpose, custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void ReceiveHttpPurpose(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom net = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCPurposeTitle packet = receiveData.GetPacketBody(OpDefine.SCPurposeTitle) as SCPurposeTitle;
                // The request body is read back so the handler knows which purpose and titleId
                // succeeded.
                CSPurposeTitle csPacket = receiveData.sendPackt.kBody as CSPurposeTitle;

                // Read before any wear flag changes, so the event can report the previously worn
                // title, or an empty name if none was worn.
                Chenghao oldChengHao = Instance.GetWearChengHao();
                string oldChengHaoName = string.Empty;
                if (oldChengHao != null)
                {
                     oldChengHaoName = oldChengHao.TitleName;
                }

                // The new title's details come from ChengHaoCopyData, which the page set when this
                // title was shown.
                if (csPacket.purpose == 1)
                {
                    Instance.ChangeWearTitle(csPacket.titleId);
                    SceneEvent_GrowTogic_ChengHaoChange newCheghao= new SceneEvent_GrowTogic_ChengHaoChange();
                    newCheghao.oldChengHaoName = oldChengHaoName;
                    newCheghao.newChengHaoName = ChengHaoCopyData.chengHaoName;
                    newCheghao.NewchengHaoLevel = ChengHaoCopyData.level;
                    newCheghao.NewchengHaoPic = ChengHaoCopyData.chengHaoPic;
                    newCheghao.NewchengHaoIcon = ChengHaoCopyData.chengHaoIcon;
                    SceneEventManager.SendEvent(newCheghao);
                }
                else if (csPacket.purpose == 3)
                {
                    // -1 matches no key, so ChangeWearTitle only clears every worn flag.
                    Instance.ChangeWearTitle(-1);
                    SceneEvent_GrowTogic_ChengHaoChange newCheghao= new SceneEvent_GrowTogic_ChengHaoChange();
                    newCheghao.oldChengHaoName = oldChengHaoName;
                    // On unwear no title is worn, so the event's "new" fields are left empty.
                    newCheghao.newChengHaoName = string.Empty;
                    newCheghao.NewchengHaoLevel = 0;
                    newCheghao.NewchengHaoPic = string.Empty;
                    newCheghao.NewchengHaoIcon = string.Empty;
                    SceneEventManager.SendEvent(newCheghao);
                }


                // After an activation change, every title recomputes its attributes and other
                // heroes are refreshed, the same steps RefreshProp runs.
                if (csPacket.purpose == 2 || csPacket.purpose == 4)
                {
                    if (csPacket.purpose == 2)
                    {
                        Instance.ChangeActiviteTitle(csPacket.titleId);
                    }
                    else
                    {
                        Instance.ChangeActiviteTitle(-1);
                    }


                    Dictionary<int, Chenghao> dictChengHao = UserManager.Instance.CurPlayer.ChengHao;
                    if (dictChengHao != null)
                    {
                        foreach (var item in dictChengHao.Values)
                        {
                            item.UpdateAttributes();
                        }
                    }
                    HeroManager.Instance.RefreshOthersAll();
                }

                if (net.customDelegate != null)
                {
                    ((LogicDelegate)net.customDelegate)(0, packet, net.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, net);
            }
        }

        /// <summary>
        /// Builds a titleId-keyed dictionary of owned titles only; Dictionary.Add throws if two
        /// owned entries share a titleId.
        /// </summary>
        public Dictionary<int, Chenghao> InitChengHaoData(List<TitleInfo> infoList)
        {
            Dictionary<int, Chenghao> listTitle = new Dictionary<int, Chenghao>();
            foreach (TitleInfo info in infoList)
            {
                if (info.isHave)
                {
                    Chenghao m_Chenghao = new Chenghao();
                    if (m_Chenghao != null)
                    {
                        m_Chenghao.InitAllData(info);
                        listTitle.Add(info.titleId, m_Chenghao);
                    }
                }
            }

            return listTitle;
        }

        /// <summary>
        /// Always returns a new Chenghao; for a null titleInfo it is returned without InitAllData.
        /// </summary>
        public Chenghao InitOneChengHaoData(TitleInfo titleInfo)
        {
            Chenghao m_Chenghao = new Chenghao();

            if (m_Chenghao != null && titleInfo != null)
            {
                m_Chenghao.InitAllData(titleInfo);
            }

            return m_Chenghao;

        }

        /// <summary>
        /// Returns the worn title that is in time, or null. If several match, the last one in
        /// enumeration order wins; the two lookups below follow the same pattern.
        /// </summary>
        public Chenghao GetWearChengHao()
        {
            Dictionary<int, Chenghao> listTitle = UserManager.Instance.CurPlayer.ChengHao;
            Chenghao m_chenghao = null;
            if (listTitle != null)
            {
                foreach (var item in listTitle)
                {
                    if (item.Value.IsInTime() && item.Value.IsWear)
                    {
                        m_chenghao = item.Value;
                    }
                }
            }
            return m_chenghao;
        }

        public Chenghao GetActiviteChengHao()
        {
            Dictionary<int, Chenghao> listTitle = UserManager.Instance.CurPlayer.ChengHao;
            Chenghao m_chenghao = null;
            if (listTitle != null)
            {
                foreach (var item in listTitle)
                {
                    if (item.Value.IsInTime() && item.Value.IsActivate)
                    {
                        m_chenghao = item.Value;
                    }
                }
            }
            return m_chenghao;
        }

        /// <summary>
        /// Matches on the Id value rather than the dictionary key, and returns null for a title
        /// that is out of time.
        /// </summary>
        public Chenghao GetChengHaoById(int titleId)
        {
            Dictionary<int, Chenghao> listTitle = UserManager.Instance.CurPlayer.ChengHao;
            Chenghao m_chenghao = null;
            if (listTitle != null)
            {
                foreach (var item in listTitle)
                {
                    if (item.Value.IsInTime() && item.Value.Id == titleId)
                    {
                        m_chenghao = item.Value;
                    }
                }
            }
            return m_chenghao;
        }

        /// <summary>
        /// Clears the worn flag on every title, then sets it on titleId if that key exists, so at
        /// most one title is worn; an unknown id or -1 leaves none worn.
        /// </summary>
        public void ChangeWearTitle(int titleId)
        {
            Dictionary<int, Chenghao> listTitle = UserManager.Instance.CurPlayer.ChengHao;
            foreach (var item in listTitle)
            {
                item.Value.IsWear = false;
            }
            if (listTitle.ContainsKey(titleId))
            {
                listTitle[titleId].IsWear = true;
            }
        }

        /// <summary>
        /// Same clearing pattern for activation, except that a title that is out of time is not
        /// activated, which leaves none active.
        /// </summary>
        public void ChangeActiviteTitle(int titleId)
        {
            Dictionary<int, Chenghao> listTitle = UserManager.Instance.CurPlayer.ChengHao;
            foreach (var item in listTitle)
            {
                item.Value.IsActivate = false;
            }
            if (listTitle.ContainsKey(titleId) && listTitle[titleId].IsInTime())
            {
                listTitle[titleId].IsActivate = true;
            }
        }

        /// <summary>
        /// Recomputes attributes of every owned title and refreshes other heroes.
        /// </summary>
        public void RefreshProp()
        {
            Dictionary<int, Chenghao> listTitle = UserManager.Instance.CurPlayer.ChengHao;
            if (listTitle != null)
            {
                foreach (var item in listTitle.Values)
                {
                    item.UpdateAttributes();
                }
            }
            HeroManager.Instance.RefreshOthersAll();
        }
    }
}
