/*
 * Buff icon strip for the player. OnShowBuff scans the battle view's buffs aimed at the main hero
 * or the player, records buffType 0 in BuffManager and hands other types to ShowBuff. It rebuilds
 * a grid of one icon per buffId on first open or when BuffManager reports a change. ShowBuff adds
 * icons for long buffs from ForeverBuffs and copies their ids and scene id into BuffManager;
 * ShowCurBuff can restore those until ShowBuff has added one. RemoveBuff drops one buff instance
 * and destroys its icon when no instances remain.
 */
using UnityEngine;
using System.Collections.Generic;


namespace CysaVel
{
    public class UII_BuffCtrl : MonoBehaviour
    {

        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_buff;

        List<int> buffIdList = new List<int>();
        Dictionary<int, double> buffIdDic = new Dictionary<int, double>();

        /// <summary>
        /// Set by OnOpen so the next OnShowBuff builds the grid even when BuffManager reports no
        /// change.
        /// </summary>
        bool m_globalFlag;
        List<GameObject> m_buffObjList = new List<GameObject>();

        /// <summary>
        /// 用buffId记录物体上buffUid的信息
        /// </summary>
        Dictionary<int, BuffUidAndObj> m_buffObjDic = new Dictionary<int, BuffUidAndObj>();
        /// <summary>
        /// Scratch list of buffIds to drop after iterating m_buffObjDic, since a Dictionary cannot
        /// be changed inside its own foreach.
        /// </summary>
        List<int> m_recordRemoveId = new List<int>();

        void Start()
        {
        }

        void Update()
        {
        }

        public void OnOpen()
        {
            m_globalFlag = true;
            OnShowBuff();
        }

        public void OnClose()
        {
        }
        /// <summary>
        /// 显示buff
        /// </summary>
        public void OnShowBuff()
        {
            Battle.ViewActor cur = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            long mainHeroGUID = cur.manager.MainHeroGUID;
            long target = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid;

            bool updateFlag = false;

            BuffManager bm = BuffManager.Instance();
            bm.RemovemRecordBuffUid();
            Dictionary<long, InstBuffData> buffData = SceneManager.Instance.m_battleView.AllBuffs;

            // With no buffs at all, BuffManager's dictionary is cleared and the method returns
            // before any rebuild or reposition.
            if (buffData.Count == 0)
            {
                bm.ClearDic();
                return;
            }

            foreach (var temp in buffData)
            {
                long UidKey = temp.Value.uid;
                int buffId = temp.Value.bufferId;
                double duration = temp.Value.duration;
                long target1 = temp.Value.targetUid;

                //出现自己id与Target对应目标相同的情况再念咒
                if (mainHeroGUID == target1 || target == target1)
                {
                    DictHeroSkillReleaseBuff.Model buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffId);
                    if (buffModel != null)
                    {
                        // Type 0 entries are kept in BuffManager by uid; any other type calls
                        // ShowBuff, which rescans all of ForeverBuffs on each call.
                        if (buffModel.buffType == 0)
                        {
                            bm.AddBuff(UidKey, buffId, duration);
                            
                        }
                        else
                        {
                            ShowBuff();
                        }
                    }
                }
            }

            // updateFlag comes from BuffManager after the adds; after the first build, the grid is
            // torn down and rebuilt only when it is true.
            updateFlag = bm.RecordBuffRemoveTimeNotRemoveUid();

            if (m_globalFlag)
            {
                m_globalFlag = false;
                AddObjToGrid();
            }
            else if (updateFlag)
            {
                RemoveAllBuff();
                AddObjToGrid();
            }
            // Scroll position and layout are reset on every call that passes the empty check,
            // rebuilt or not.
            m_scrollView.GetComponent<UIScrollView>().ResetPosition();
            RefreshBuff();
        }


        public void AddObjToGrid()
        {
            foreach (var buffTemp in BuffManager.Instance().buffManagerDic)
            {
                DictHeroSkillReleaseBuff.Model buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffTemp.Key);
                // A model with an empty buffIconName gets no icon and no m_buffObjDic entry.
                if (buffModel.buffIconName != string.Empty)
                {
                    GameObject buffObj = GameObject.Instantiate(m_buff);
                    buffObj.transform.parent = m_grid.transform;
                    buffObj.SetActive(true);
                    buffObj.transform.localPosition = Vector3.zero;
                    buffObj.transform.localScale = Vector3.one;
                    buffObj.transform.localEulerAngles = Vector3.zero;
                    BuffPic bp = buffObj.GetComponent<BuffPic>();
                    if (bp != null)
                    {
                        // RefreshBuff is handed to the icon as m_updateList, and the icon gets the
                        // buff time stored in BuffManager.
                        bp.m_updateList = RefreshBuff;
                        bp.SetBuffPicAndTime(buffTemp.Key,buffTemp.Value.m_buffTime);
                    }
                    BuffUidAndObj buffUidAndObj = new BuffUidAndObj();
                    // The uids go into a new list, so removing one here leaves BuffManager's list
                    // unchanged; RemoveBuff updates both.
                    buffUidAndObj.m_buffUid.AddRange(buffTemp.Value.m_buffUid);
                    buffUidAndObj.m_buffObj = buffObj;
                    // Dictionary.Add throws for a buffId already present, which is why the rebuild
                    // path in OnShowBuff calls RemoveAllBuff first.
                    m_buffObjDic.Add(buffTemp.Key, buffUidAndObj);
                }
            }
        }

        public void RefreshBuff()
        {
            // Lays the grid out now and also sets NGUI's repositionNow, so the grid is laid out
            // again on its next update.
            m_grid.GetComponent<UIGrid>().Reposition();
            m_grid.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// One icon per buffId; m_buffUid holds every live instance uid that shares that icon.
        /// </summary>
        public class BuffUidAndObj
        {
            public GameObject m_buffObj;
            public List<long> m_buffUid = new List<long>();
        }

        public void RemoveAllBuff()
        {
            // The number of long-buff ids BuffManager tracks is passed with the grid to
            // UITools.RemoveParentChlid.
            int count = BuffManager.Instance().GetLongBuffId().Count;
            UITools.RemoveParentChlid(m_grid.gameObject, count);
            foreach (var temp in m_buffObjDic)
            {
                temp.Value.m_buffUid.Clear();
            }
            m_buffObjDic.Clear();
        }

        public void RemoveBuff(long buffUid)
        {
            m_recordRemoveId.Clear();
            foreach (var temp in m_buffObjDic)
            {
                // Example: the icon for buffId 5 holds uids {11, 12}. RemoveBuff(11) leaves {12},
                // and the icon stays. RemoveBuff(12) empties the list, so the icon is destroyed,
                // buffId 5 leaves BuffManager, and it is queued in m_recordRemoveId.
                if (temp.Value.m_buffUid.Contains(buffUid))
                {
                    if (BuffManager.Instance ().buffManagerDic.ContainsKey(temp.Key) && BuffManager.Instance ().buffManagerDic[temp.Key].m_buffUid.Contains(buffUid))
                    {
                        BuffManager.Instance().buffManagerDic[temp.Key].m_buffUid.Remove(buffUid);
                    }
                    temp.Value.m_buffUid.Remove(buffUid);
                    if (temp.Value.m_buffUid.Count == 0)
                    {
                        GameObject.Destroy(temp.Value.m_buffObj);
                        BuffManager.Instance().buffManagerDic.Remove(temp.Key);
                        m_recordRemoveId.Add(temp.Key);
                    }
                }
            }
            foreach (int temp in m_recordRemoveId)
            {
                m_buffObjDic.Remove(temp);
            }
            RefreshBuff();
        }


        bool flag = true;

        List<int> longBuffId = new List<int>();
        int m_sceneId;
        /// <summary>
        /// 显示长效buff
        /// </summary>
        public void ShowBuff()
        {
            DictScene.Model sceneModel = SceneManager.Instance.GetCurMmoSceneData();
            if (sceneModel != null)
            {
                // Without current scene data, m_sceneId keeps its previous value.
                m_sceneId = sceneModel.sence_id;
            }
            longBuffId.Clear();
            Battle.ViewActor cur = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            long mainHeroGUID = cur.manager.MainHeroGUID;
            long target = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid;

            Dictionary<long, InstBuffData> forverBuffData = SceneManager.Instance.m_battleView.ForeverBuffs;
            if (forverBuffData.Count == 0)
            {
                return;
            }

            foreach (var temp in forverBuffData)
            {
                long UidKey = temp.Value.uid;
                int buffId = temp.Value.bufferId;
                long target1 = temp.Value.targetUid;

                if (mainHeroGUID == target1 || target == target1)
                {
                    DictHeroSkillReleaseBuff.Model buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffId);
                    if (buffModel != null)
                    {
                        // Only buffType 1 with an icon name gets a long-buff icon, and only once
                        // per buffId: ids already in BuffManager's long list are skipped.
                        if (buffModel.buffType == 1 && buffModel.buffIconName.Length > 0)
                        {
                            BuffManager.Instance().ClearCopy();
                            List<int> longId = BuffManager.Instance().GetLongBuffId();
                            if (longId != null && !longId.Contains(buffId))
                            {
                                // Once false, flag is never set back, so ShowCurBuff does nothing
                                // for the rest of this component's life.
                                flag = false;
                                longBuffId.Add(buffId);
                                GameObject longBuff = GameObject.Instantiate(m_buff);
                                UITools.AddChildSafe(longBuff.gameObject, m_grid.gameObject);
                                longBuff.SetActive(true);
                                BuffPic bp = longBuff.GetComponent<BuffPic>();
                                if (bp != null)
                                {
                                    bp.SetBuff(buffId);
                                }
                                BuffManager.Instance().SetLongBuffId(buffId);
                            }
                        }
                        // The long ids and scene id are copied for every matched buff that has a
                        // model, not only for those that added an icon.
                        BuffManager.Instance().CopyLongBuffId();
                        BuffManager.Instance().CopySceneId(m_sceneId);
                    }
                }
            }

            if (longBuffId.Count > 0)
            {
                m_scrollView.GetComponent<UIScrollView>().ResetPosition();
                RefreshBuff();
            }
        }


        public void ShowCurBuff(List<int> buffList)
        {
            // A non-empty buffList is shown as given; otherwise the copied long ids are restored
            // only when the current scene id equals the copied one.
            if (flag == true)
            {
                DictScene.Model sceneModel = SceneManager.Instance.GetCurMmoSceneData();
                if (sceneModel != null)
                {
                    m_sceneId = sceneModel.sence_id;
                }
                if (buffList.Count != 0)
                {
                    foreach (var temp in buffList)
                    {
                        GameObject longBuff = GameObject.Instantiate(m_buff);
                        UITools.AddChildSafe(longBuff.gameObject, m_grid.gameObject);
                        longBuff.SetActive(true);
                        BuffPic bp = longBuff.GetComponent<BuffPic>();
                        if (bp != null)
                        {
                            bp.SetBuff(temp);
                        }
                    }
                }
                else if (m_sceneId == BuffManager.Instance().GetCopySceneId() && BuffManager.Instance().GetCopyLongBuffId() != null)
                {
                    foreach (var temp in BuffManager.Instance().GetCopyLongBuffId())
                    {
                        GameObject longBuff = GameObject.Instantiate(m_buff);
                        UITools.AddChildSafe(longBuff.gameObject, m_grid.gameObject);
                        longBuff.SetActive(true);
                        BuffPic bp = longBuff.GetComponent<BuffPic>();
                        if (bp != null)
                        {
                            bp.SetBuff(temp);
                        }
                    }
                }
                m_scrollView.GetComponent<UIScrollView>().ResetPosition();
                RefreshBuff();
            }
        }
    }
}
