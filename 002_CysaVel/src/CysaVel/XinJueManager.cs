/*
 * Tracks which heroes have the xinjue system opened, and finds, upgrades and reports the XinJue
 * objects kept in each hero's XinJues dictionary. Lookup by xinjue id first maps the id to a hero
 * through the DictXinjue table, then reads that hero's dictionary. A star-up request goes out over
 * HTTP. The response updates the stored XinJue's star and attributes, refreshes the hero, pushes
 * the unlocked skills to the battle engine when that hero is the main battle hero, and then calls
 * the caller's delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    public class XinJueManager
    {
        private static XinJueManager m_instance;

        //县主激活的英雄们
        private HashSet<int> m_openHeros;

        public XinJueManager()
        {
        }

        public static XinJueManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new XinJueManager();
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

        private void Init()
        {
        }

        private void Destory()
        {
        }

        public void InitOpenHeros(List<int> openHeros)
        {
            // Rebuilt on each call, replacing any earlier set; duplicate ids collapse into one.
            m_openHeros = new HashSet<int>();
            foreach (int id in openHeros)
            {
                if (false == m_openHeros.Contains(id))
                {
                    m_openHeros.Add(id);
                }
            }
        }

        public bool IsHeroXinJueOpen(int heroId)
        {
            // Until InitOpenHeros has run, every hero reports closed.
            if (m_openHeros != null && m_openHeros.Contains(heroId))
            {
                return true;
            }

            return false;
        }

        //获得心决实例
        public XinJue GetXinJue(int id)
        {
            // An id missing from the table maps to hero 0, and the lookup then runs under that
            // hero.
            int heroId = XinJue.GetHeroIdByXinJueId(id);

            return GetXinJue(heroId, id);
        }

        public XinJue GetXinJue(int heroId, int id)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null && hero.XinJues.ContainsKey(id))
            {
                return hero.XinJues[id];
            }

            return null;
        }

        public List<XinJue> GetXinJueList(int heroId)
        {
            List<XinJue> result = new List<XinJue>();
            Hero hero = HeroManager.Instance.GetHero(heroId);
            foreach (var xinJue in hero.XinJues.Values)
            {
                result.Add(xinJue);
            }
            
            // Sorted ascending by Id, so the order does not depend on the dictionary's enumeration
            // order.
            result.Sort(delegate(XinJue xinJue1, XinJue xinJue2)
                {
                    return xinJue1.Id - xinJue2.Id;
                }
            );
            
            return result;
        }

        //获取小于等于当前星级解锁的心决
        public XinJue GetXinJueBeUnlockForXinJueStarUp(int id)
        {
            // Finds a sibling whose predecessor is this id, whose required predecessor star equals
            // the current star exactly, and which is now unlocked. For example, if B needs A at
            // star 3 and A is at 3, B is returned; once A reaches 4 it is not. Only the first
            // match in enumeration order is returned.
            XinJue xj = GetXinJue(id);
            if (xj == null)
            {
                return null;
            }

            int heroId = XinJue.GetHeroIdByXinJueId(id);

            Hero hero = HeroManager.Instance.GetHero(heroId);

            if (hero != null && hero.XinJues != null)
            {
                foreach (var xinJue in hero.XinJues.Values)
                {
                    if (xinJue.Model.preId == id && xinJue.UnlockCondition_PreXinJueStarLv() == xj.StarLv && xinJue.IsUnlock())
                    {
                        return xinJue;
                    }
                }
            }

            return null;
        }

        //生成一个心决实例，但不更新到hero中
        public XinJue GenrateXinJue(int xinJueId, int starLv)
        {
            // The result is not attached to any hero, so changes to it never show up through
            // GetXinJue.
            XinJue result = new XinJue();
            result.InitData(xinJueId, starLv);

            return result;
        }

        //（升星）
        public void StarUp(int xinJueId, int useWildcard, LogicDelegate callBack, System.Object customData)
        {
            NetCustom finalCallBack = new NetCustom();
            finalCallBack.customDelegate = callBack;
            finalCallBack.customObj = customData;

            SendHttpStarUp(xinJueId, useWildcard, finalCallBack);
        }

        //------------------------------------
        private void SendHttpStarUp(int xinJueId, int useWildcard, NetCustom custom)
        {
            CysaVel.PB.CSXinJuePromote send = new CSXinJuePromote();
            send.xinJueId = xinJueId;
            send.useWildcard = useWildcard;

            // Sent with retry count SEND_TYR_COUNT; the NetCustom travels as user data and comes
            // back in OnSendHttpStarUp.
            NetManager.Instance.SendHttp(OpDefine.CSXinJuePromote, send, 
                new HttpHandler(OnSendHttpStarUp), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnSendHttpStarUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                CysaVel.PB.SCXinJuePromote receive = (CysaVel.PB.SCXinJuePromote)receiveData.GetPacketBody(OpDefine.SCXinJuePromote);

                //更新数据
                XinJue xinJue = GetXinJue(receive.xinJueInfo.xueJueId);
                // UpdateAttribute runs after UpdateData so the cached attributes match the new
                // star.
                if (xinJue != null)
                {
                    xinJue.UpdateData(receive.xinJueInfo);
                    xinJue.UpdateAttribute();
                }

                if (xinJue != null)
                {
                    //刷新相关数据
                    Hero hero = HeroManager.Instance.GetHero(xinJue.HeroId);
                    // The hero refresh and skill sync run after the data update, so both see the
                    // new star; the skill sync does nothing unless this hero is the current main
                    // battle hero.
                    HeroManager.Instance.RefreshOthers(hero);

                    SendBattleXinjueSkillInfo(xinJue.HeroId, xinJue.GetUnlockSkillId());
                }

                //外部回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, xinJue, custom.customObj);
                }
            }
            else
            {
                // On failure the packet and custom data go to the shared error handler, and the
                // caller's delegate is not called here.
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public static void SendBattleXinjueSkillInfo(int heroid, List<int> skills)
        {
            if (SceneManager.Instance.m_battleEngine != null && SceneManager.Instance.m_battleEngine.mainPlayerHero != null)
            {
                // Sends only when a battle engine and main hero exist and the hero id matches.
                // Skill ids become map keys with the value 1, so duplicates collapse.
                int curMainHeroId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
                if (curMainHeroId == heroid)
                {
                    //把绝学皮肤设置到战斗中
                    SceneEvent_GrowTogic_XinjueSkillChange eXinJue = new SceneEvent_GrowTogic_XinjueSkillChange();
                    eXinJue.skills = new Dictionary<int, int>();
                    foreach (int id in skills)
                    {
                        if (false == eXinJue.skills.ContainsKey(id))
                        {
                            eXinJue.skills[id] = 1;
                        }
                    }
                    SceneEventManager.SendEvent(eXinJue);
                }
            }
        }

        public static void SendBattleResetXinjueSkillInfo(int heroid)
        {
            if (SceneManager.Instance.m_battleEngine != null && SceneManager.Instance.m_battleEngine.mainPlayerHero != null)
            {
                int curMainHeroId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
                if (curMainHeroId == heroid)
                {
                    //把绝学皮肤设置到战斗中
                    SceneEvent_GrowTogic_XinjueSkillChange eXinJue = new SceneEvent_GrowTogic_XinjueSkillChange();
                    // Sends an empty skill map, which is the only difference from
                    // SendBattleXinjueSkillInfo.
                    eXinJue.skills = new Dictionary<int, int>();
                    SceneEventManager.SendEvent(eXinJue);
                }
            }
        }
    }
}
