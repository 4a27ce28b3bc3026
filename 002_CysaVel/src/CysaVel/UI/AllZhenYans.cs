/*
 * Builds a three-tier tree of ZhenfaPoint widgets, with one start point, then its child ids, then
 * their children, by walking the nextIds lists that ZhenYan.GetModel returns. Each tier's ids are
 * the children of the tier above, concatenated in parent order. Init gives every point its id.
 * InitRefreshData rebuilds the same id lists and then sets each point's lock flag by testing its
 * id against a caller-supplied list with GetNextId. Both methods assume each collected id list is
 * at least as long as the matching point array; otherwise the List indexer throws
 * ArgumentOutOfRangeException.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class AllZhenYans : MonoBehaviour
    {
        public ZhenfaPoint m_StarPoint;
        public ZhenfaPoint[] m_Point1;
        public ZhenfaPoint[] m_Point2;
        public ZhenfaPoint[] m_Point3;
        /// <summary>
        /// Start id kept from the last Init or InitRefreshData, so RreshData can rebuild the tree
        /// without being given it again.
        /// </summary>
        private int m_StarZhenYanId;

        /// <summary>
        /// The second tier is the children of every first-tier id, flattened in order. For example,
        /// if the start's nextIds are [10, 20], 10 has [11, 12] and 20 has [21, 22], then nextId2
        /// is [11, 12, 21, 22], and m_Point2[0..3] receive those ids in that order.
        /// </summary>
        public void Init(int StarId)
        {
            m_StarZhenYanId = StarId;
            DictZhenYan.Model m = ZhenYan.GetModel(m_StarZhenYanId);
            m_StarPoint.Init(m_StarZhenYanId);
            // Reads the model's own list directly, so this method must not add to or remove from
            // nextId1.
            List<int> nextId1 = m.nextIds;
            List<int> nextId2 = new List<int>();         
            List<int> nextId3 = new List<int>();
            for (int i = 0; i < m_Point1.Length; i++)
            {
                DictZhenYan.Model m1 = ZhenYan.GetModel(nextId1[i]);
                List<int> nextId = m1.nextIds;               
                for (int j = 0; j < nextId.Count; j++)
                {
                    nextId2.Add(nextId[j]);
                }
            }
            for (int i = 0; i < m_Point2.Length; i++)
            {
                m_Point2[i].Init(nextId2[i]);
                DictZhenYan.Model m2 = ZhenYan.GetModel(nextId2[i]);
                List<int> nextId = m2.nextIds;             
                for (int j = 0; j < nextId.Count; j++)
                {
                    nextId3.Add(nextId[j]);
                }
            }
            for (int i = 0; i < m_Point1.Length; i++)
            {
                m_Point1[i].Init(nextId1[i]);
            }
            for (int i = 0; i < m_Point2.Length; i++)
            {
                m_Point2[i].Init(nextId2[i]);
            }
            for (int i = 0; i < m_Point3.Length; i++)
            {
                m_Point3[i].Init(nextId3[i]);
            }
        }

        /// <summary>
        /// Re-applies lock flags to the tree rooted at the stored start id; call Init or
        /// InitRefreshData first so that id is set.
        /// </summary>
        public void RreshData(List<int> nextId)
        { 
            InitRefreshData(m_StarZhenYanId, nextId); 
        }

        /// <summary>
        /// The start point is always marked with false. Every other point gets true exactly when
        /// its id appears in nextId, and false otherwise.
        /// </summary>
        public void InitRefreshData(int StarId,List<int> nextId)
        {
            m_StarZhenYanId = StarId;
            DictZhenYan.Model m = ZhenYan.GetModel(m_StarZhenYanId);
            m_StarPoint.IsLockZhenYan(m_StarZhenYanId, false);
            List<int> nextId1 = new List<int>();
            // The ids are copied into fresh lists here, unlike in Init, which reads the model's
            // list directly.
            nextId1.AddRange(m.nextIds);
            List<int> nextId2 = new List<int>();
            List<int> nextId3 = new List<int>();
            for (int i = 0; i < m_Point1.Length; i++)
            {
                DictZhenYan.Model m1 = ZhenYan.GetModel(nextId1[i]);
                List<int> nextId4 = new List<int>();
                nextId4.AddRange(m1.nextIds);
                for (int j = 0; j < nextId4.Count; j++)
                {
                    nextId2.Add(nextId4[j]);
                }
            }
            for (int i = 0; i < m_Point2.Length; i++)
            {
                DictZhenYan.Model m2 = ZhenYan.GetModel(nextId2[i]);
                List<int> nextId4 = m2.nextIds;              
                for (int j = 0; j < nextId4.Count; j++)
                {
                    nextId3.Add(nextId4[j]);
                }
            }
            for (int i = 0; i < m_Point1.Length; i++)
            {
                bool islock = GetNextId(nextId, nextId1[i]);
                if (islock)
                {
                    m_Point1[i].IsLockZhenYan(nextId1[i], true);
                }
                else
                {
                    m_Point1[i].IsLockZhenYan(nextId1[i], false);
                }
                
            }
            for (int i = 0; i < m_Point2.Length; i++)
            {
                bool islock = GetNextId(nextId, nextId2[i]);
                if (islock)
                {
                    m_Point2[i].IsLockZhenYan(nextId2[i], true);
                }
                else
                {
                    m_Point2[i].IsLockZhenYan(nextId2[i], false);
                }
            }
            for (int i = 0; i < m_Point3.Length; i++)
            {
                bool islock = GetNextId(nextId, nextId3[i]);

                if (islock)
                {
                    m_Point3[i].IsLockZhenYan(nextId3[i], true);
                }
                else
                {
                    m_Point3[i].IsLockZhenYan(nextId3[i], false);
                }
                
            }
        }

        /// <summary>
        /// 传入NextId，找到与该阵眼匹配的Id
        /// </summary>
        public bool GetNextId(List<int> nextId , int pointId)
        {
            int NextIdLenth = nextId.Count;
            if (NextIdLenth == 0)
            {
                return false;
            }
            for (int i = 0; i < NextIdLenth; i++)
            {
                if (nextId[i] == pointId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
