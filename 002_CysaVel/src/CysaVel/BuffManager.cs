/*
 * Tracks active buffs in two maps. buffManagerUidDic keys each buff uid to its id, remaining
 * duration and server-time expiry. buffManagerDic groups uids by buff id with one group expiry.
 * Callers add uids with AddBuff, which also records each uid for the current round. RemoveOldBuff
 * then drops uids not recorded, and the RecordBuffRemoveTime methods rebuild the per-id groups and
 * report whether any buff is still live. RemovemRecordBuffUid empties the round record. The class
 * also keeps a list of long buff ids, a snapshot copy of that list, and a copy scene id for other
 * callers.
 */
#region
using System;
using System.Collections.Generic;
using UnityEngine;
#endregion

namespace CysaVel
{
    public class BuffManager
    {
        /// <summary>
        /// buffId存储uid和时间结构体
        /// </summary>
		public class BuffUidAndTime
		{
            /// <summary>
            /// buffUid列表
            /// </summary>
		    public List<long> m_buffUid = new List<long>();
            /// <summary>
            /// buff持续时间
            /// </summary>
		    public long m_buffTime = 0;
		}
		/// <summary>
		/// One buff instance: its id, its duration counted down in seconds, and its absolute expiry
		/// in server milliseconds.
		/// </summary>
		public class BuffListInfo
		{
            /// <summary>
            /// buffUid
            /// </summary>
		    public long m_buffUid;
            /// <summary>
            /// buffId
            /// </summary>
		    public int m_buffId;
            /// <summary>
            /// buff持续时间
            /// </summary>
		    public double m_buffTime;
            /// <summary>
            /// buff截至时间
            /// </summary>
		    public long m_lastTime;
		}
        
        private static BuffManager m_instance;
        /// <summary>
        /// Buff id to group; each group's m_buffTime holds an expiry in server milliseconds, taken
        /// from a member's m_lastTime.
        /// </summary>
        public Dictionary<int, BuffUidAndTime> buffManagerDic = new Dictionary<int, BuffUidAndTime>();
        /// <summary>
        /// Buff uid to instance; the source every RecordBuffRemoveTime pass reads from.
        /// </summary>
        public Dictionary<long, BuffListInfo> buffManagerUidDic = new Dictionary<long, BuffListInfo>();
        /// <summary>
        /// Scratch snapshot of the uid map's values, so RecordBuffTime can remove entries from the
        /// map while it loops.
        /// </summary>
        List<BuffListInfo> m_buffList = new List<BuffListInfo>();
        /// <summary>
        /// Uids seen by AddBuff since the last RemovemRecordBuffUid. AddBuff appends every time, so
        /// the same uid can appear more than once.
        /// </summary>
        List<long> m_recordBuffUid = new List<long>();
        /// <summary>
        /// Scratch snapshot of the uid map's keys, so RemoveOldBuff can remove entries while
        /// iterating.
        /// </summary>
        List<long> dicBuffUid = new List<long>();
        List<int> longBuffId = new List<int>();
        List<int> longBuffIdCopy = new List<int>();
        int copySceneId;

        /// <summary>
        /// Creates the instance lazily on first call; Init is not called here.
        /// </summary>
        public static BuffManager Instance()
        {
            if (m_instance == null)
                m_instance = new BuffManager();
            return m_instance;
        }
        /// <summary>
        /// 清除Instance
        /// </summary>
        public static void Release()
        {
            // Clears both buff maps before dropping the instance; the id lists go with the dropped
            // object.
            if (m_instance!=null) m_instance.Destory();
            m_instance = null;
        } 


        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {

        }
        /// <summary>
        /// 销毁
        /// </summary>
        void Destory()
        {
            buffManagerDic.Clear();
            buffManagerUidDic.Clear();
        }
		void Start ()
		{		
		}
		void Update()
		{
		    // Countdown runs only while at least one buff group exists, although it acts on the
		    // uid map.
		    if (buffManagerDic.Count>0)
                RecordBuffTime();		    
		}
        /// <summary>
        /// 增加buff
        /// </summary>
        /// <param name="uid">buffUid</param>
        /// <param name="buffId">buffId</param>
        /// <param name="buffTime">持续时间</param>
        public void AddBuff(long uid,int buffId,double buffTime)
        {
            // A uid already present keeps its original entry, so adding it again does not refresh
            // its expiry, but the uid is still recorded for this round.
            if (!buffManagerUidDic.ContainsKey(uid))
            {
                BuffListInfo listInfo = new BuffListInfo();
                listInfo.m_buffId = buffId;
                listInfo.m_buffTime = buffTime;
                listInfo.m_buffUid = uid;
                // The duration is cast to long before the multiply, so fractional seconds are
                // dropped: a buffTime of 2.7 gives an expiry 2000 ms after now.
                listInfo.m_lastTime = ServerTimerTool.ServerUtcNow + (long)buffTime * 1000L;
                buffManagerUidDic.Add(uid,listInfo);
            }
            m_recordBuffUid.Add(uid);
        }
        /// <summary>
        /// Prunes the uid map against the uids recorded this round. If nothing was recorded, both
        /// maps are cleared, including buffManagerDic. Otherwise only uid entries missing from the
        /// record are removed, and the groups are left for the RecordBuffRemoveTime methods to
        /// reconcile.
        /// </summary>
        public void RemoveOldBuff()
        {
            dicBuffUid.Clear();
            dicBuffUid.AddRange(buffManagerUidDic.Keys);
            if (m_recordBuffUid.Count == 0)
            {
                ClearDic();
            }
            else
            {
                foreach (var tempLong in dicBuffUid)
                {
                    if (!m_recordBuffUid.Contains(tempLong))
                    {
                        buffManagerUidDic.Remove(tempLong);
                    }
                }
            }
        }


        public void RecordBuff()
        {
            RemoveOldBuff();
        }

        /// <summary>
        /// 记录buff的显示时间
        /// </summary>
        private void RecordBuffTime()
        {
            m_buffList.Clear();
            m_buffList.AddRange(buffManagerUidDic.Values);
            foreach (var buff in m_buffList)
            {
                // Counts the remaining duration down by frame time in seconds and removes the uid
                // once it reaches zero or below. The server-time expiry is not involved in this
                // step.
                buffManagerUidDic[buff.m_buffUid].m_buffTime -= Time.deltaTime;
                if (buffManagerUidDic[buff.m_buffUid].m_buffTime <= 0)
                {
                    buffManagerUidDic.Remove(buff.m_buffUid);
                }
            }
        }

        /// <summary>
        /// Prunes stale uids, then reconciles each remaining uid with its group. When the group's
        /// expiry has passed and this uid is still live, the group is reset to hold only this uid
        /// with its expiry; when the uid has also expired, the group is removed. When the group is
        /// still live, the uid is added if missing and becomes the group's expiry. A missing group
        /// is created for a live uid. Example: group expiry 1000, now 1500, uid expiry 3000 gives a
        /// group of just that uid ending at 3000. Returns true if any group was created, reset or
        /// extended.
        /// </summary>
        public bool RecordBuffRemoveTime()
        {
            RemoveOldBuff();
            bool isHaveBuff = false;
            foreach (var resutlt in buffManagerUidDic)
            {
                // Server time is read again for each uid rather than once for the whole pass.
                long time = ServerTimerTool.ServerUtcNow;
                if (buffManagerDic.ContainsKey(resutlt.Value.m_buffId))
                {
                    if (buffManagerDic[resutlt.Value.m_buffId].m_buffTime < time)
                    {
                        if (time < resutlt.Value.m_lastTime)
                        {
                            buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Clear();
                            buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Add(resutlt.Value.m_buffUid);
                            buffManagerDic[resutlt.Value.m_buffId].m_buffTime = resutlt.Value.m_lastTime;
                            isHaveBuff = true;
                        }
                        else
                        {
                            buffManagerDic.Remove(resutlt.Value.m_buffId);                            
                        }
                    }
                    else
                    {
                        if (!buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Contains(resutlt.Value.m_buffUid))
                        {
                            buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Add(resutlt.Value.m_buffUid);
                            buffManagerDic[resutlt.Value.m_buffId].m_buffTime = resutlt.Value.m_lastTime;
                            isHaveBuff = true;
                        }

                    }
                }
                else
                {
                    if (time < resutlt.Value.m_lastTime)
                    {
                        BuffUidAndTime buffUidAndTime = new BuffUidAndTime();
                        buffUidAndTime.m_buffTime = resutlt.Value.m_lastTime;
                        buffUidAndTime.m_buffUid.Add(resutlt.Value.m_buffUid);
                        buffManagerDic.Add(resutlt.Value.m_buffId, buffUidAndTime);
                        isHaveBuff = true;
                    }
                }
            }
            return isHaveBuff;
        }
        /// <summary>
        /// Same reconciliation as RecordBuffRemoveTime, except in the expired-group case: the live
        /// uid is appended to the group instead of replacing its members, so earlier uids stay
        /// listed.
        /// </summary>
        public bool RecordBuffRemoveTimeNotRemoveUid()
        {
            RemoveOldBuff();
            bool isHaveBuff = false;
            foreach (var resutlt in buffManagerUidDic)
            {
                long time = ServerTimerTool.ServerUtcNow;
                if (buffManagerDic.ContainsKey(resutlt.Value.m_buffId))
                {
                    if (buffManagerDic[resutlt.Value.m_buffId].m_buffTime < time)
                    {
                        if (time < resutlt.Value.m_lastTime)
                        {//没有用的buff协议过来，不从列表中删除
                            buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Add(resutlt.Value.m_buffUid);
                            buffManagerDic[resutlt.Value.m_buffId].m_buffTime = resutlt.Value.m_lastTime;
                            isHaveBuff = true;
                        }
                        else
                        {
                            buffManagerDic.Remove(resutlt.Value.m_buffId);
                        }
                    }
                    else
                    {
                        if (!buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Contains(resutlt.Value.m_buffUid))
                        {
                            buffManagerDic[resutlt.Value.m_buffId].m_buffUid.Add(resutlt.Value.m_buffUid);
                            buffManagerDic[resutlt.Value.m_buffId].m_buffTime = resutlt.Value.m_lastTime;
                            isHaveBuff = true;
                        }

                    }
                }
                else
                {
                    if (time < resutlt.Value.m_lastTime)
                    {
                        BuffUidAndTime buffUidAndTime = new BuffUidAndTime();
                        buffUidAndTime.m_buffTime = resutlt.Value.m_lastTime;
                        buffUidAndTime.m_buffUid.Add(resutlt.Value.m_buffUid);
                        buffManagerDic.Add(resutlt.Value.m_buffId, buffUidAndTime);
                        isHaveBuff = true;
                    }
                }
            }
            return isHaveBuff;
        }

        /// <summary>
        /// Clears both buff maps but not the round record or the long buff id lists.
        /// </summary>
        public void ClearDic()
        {
            buffManagerUidDic.Clear();
            buffManagerDic.Clear();
        }

        public void RemovemRecordBuffUid()
        {
            m_recordBuffUid.Clear();
        }

        public void SetLongBuffId(List<int> buffId)
        {
            // Appends without removing duplicates; the list is emptied only by ClearLongBuffId.
            longBuffId.AddRange(buffId);      
        }
        
        public void SetLongBuffId(int buffId)
        {
            longBuffId.Add(buffId);
        }

        public List<int> GetLongBuffId()
        {
            return longBuffId;
        }
        public void ClearLongBuffId()
        {
            longBuffId.Clear(); 
        }

        /// <summary>
        /// Takes a separate snapshot, so clearing or changing longBuffId afterwards leaves the copy
        /// as it was.
        /// </summary>
        public void CopyLongBuffId()
        {
            longBuffIdCopy.Clear();
            if (longBuffId!=null)
                longBuffIdCopy.AddRange(longBuffId);
        }

        public List<int> GetCopyLongBuffId()
        {
            return longBuffIdCopy;
        }
        public void ClearCopy()
        {
            longBuffIdCopy.Clear();   
        }

        /// <summary>
        /// Stores a scene id for later reading through GetCopySceneId; nothing else in this class
        /// uses it.
        /// </summary>
        public void CopySceneId(int id)
        {
            copySceneId = id;
        }

        public int GetCopySceneId()
        {
            return copySceneId;   
        }
    }
}
