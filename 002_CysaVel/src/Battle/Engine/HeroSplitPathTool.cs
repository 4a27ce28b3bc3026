/*
 * Spreads the heroes that move toward the owner across eight 45-degree sectors around it.
 * RequestSparseDirection picks the least used sector, preferring the one nearest the requested
 * forward on ties. It then counts the request and returns a direction jittered inside that sector.
 * OrderUpdate drops requests whose source became invalid, and DeleteRequestPathPosSplit returns
 * the sector's slot, so sector counts track the live requests. NPC owners get no sector or request
 * lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Engine
{  
    public class HeroSplitPathTool
    {
        private List<PathPosSplitData> pathPosSplitData;

        /// <summary>
        /// Sector width in degrees; eight sectors cover 360.
        /// </summary>
        public const int split = 45;
        private Vector3 lastClearDataPos = new Vector3();

        public EngineHero owner;

        public List<RequestPathPosSplit> currentRequestSplits;

        public HeroSplitPathTool(EngineHero owner)
        {
            this.owner = owner;
            if (owner.objType == ObjType.NPC)
            {
                return;
            }
            pathPosSplitData = new List<PathPosSplitData>();
            int maxSplit = 8;
            for (int i = 0; i < maxSplit; i++)
            {
                // Sector i spans i*45 to (i+1)*45 degrees and gets its own unique id; for example,
                // sector 2 covers 90 to 135 with its centre at 112.5.
                pathPosSplitData.Add(new PathPosSplitData(owner.manager.GetUniquedId, i * split, (i + 1) * split));
            }
            currentRequestSplits = new List<RequestPathPosSplit>();
        }

        public void OrderUpdate()
        {
            DetectCurrentSplitData();
        }

        //删除死亡的单位
        private void DetectCurrentSplitData()
        {
            // Walks backwards because deleting a request removes it from this list.
            for (int i = currentRequestSplits.Count - 1; i >= 0; i--)
            {
                if (currentRequestSplits[i].requestSource.IsInValid)
                {
                    DeleteRequestPathPosSplit(currentRequestSplits[i]);
                }
            }
        }


        public void ClearSplitData()
        {
            for (int i = 0; i < pathPosSplitData.Count; i++)
            {
                pathPosSplitData[i].ClearCount();
            }
            currentRequestSplits.Clear();
        }

        public RequestPathPosSplit RequestSparseDirection(EngineHero source, Vector3 forward)
        {
            // Sorting by angle to forward before the strict less-than scan makes the sector
            // closest to forward win among equally loaded ones. The list stays reordered, and
            // later lookups still work because they match sectors by splitID.
            pathPosSplitData.Sort((a, b) =>
            {
                return Vector3.Angle(a.centerDir, forward).CompareTo(Vector3.Angle(b.centerDir, forward));
            });
            int resultIndex = 0;
            int lessMember = int.MaxValue;
            for (int i = 0; i < pathPosSplitData.Count; i++)
            {
                if (pathPosSplitData[i].count < lessMember)
                {
                    lessMember = pathPosSplitData[i].count;
                    resultIndex = i;
                }
            }
            pathPosSplitData[resultIndex].count++;
            // The jitter widens as the sector fills. With integer division, a count of 1 gives a
            // scale of 9 and ±5 degrees, and a count of 8 or more gives a scale of 2 and ±22
            // degrees.
            int offsetScale = Mathf.Max(2, 10 - pathPosSplitData[resultIndex].count);
            double offsetAngle = owner.randomUtil.OtherRange(-split / offsetScale, split / offsetScale);
            Vector3 pathDir = CommonUtil.Rotation(pathPosSplitData[resultIndex].centerDir, offsetAngle);
            RequestPathPosSplit pathSplit = new RequestPathPosSplit();
            pathSplit.requestSource = source;
            // The source is the hero asking for a path, and the target is the owner it moves
            // around.
            pathSplit.requestTarget = owner;
            pathSplit.splitID = pathPosSplitData[resultIndex].splitID;
            pathSplit.dir = pathDir;
            pathSplit.guid = owner.manager.GetUniquedId;
            currentRequestSplits.Add(pathSplit);
            return pathSplit;
        }

        public void DeleteRequestPathPosSplit(RequestPathPosSplit split)
        {
            // Unknown or already deleted requests are ignored, so deleting twice cannot decrement
            // a sector twice.
            if (currentRequestSplits.Contains(split))
            {
                for (int i = 0; i < pathPosSplitData.Count; i++)
                {
                    if (pathPosSplitData[i].splitID == split.splitID)
                    {
                        pathPosSplitData[i].count--;
                    }
                }
                currentRequestSplits.Remove(split);
            }
        }

        public bool IsValidRequest(RequestPathPosSplit split)
        {
            // A request stops being valid once it is deleted or after ClearSplitData runs.
            return currentRequestSplits.Contains(split);
        }


        public void OnDrawGizmos()
        {
            foreach (var request in currentRequestSplits)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawLine(owner.LocalPosition, owner.LocalPosition + request.dir);
            }
        }
    }


    public class RequestPathPosSplit
    {
        public EngineHero requestSource;
        public EngineHero requestTarget;
        public long splitID;
        public Vector3 dir;
        public long guid;
    }

    public class PathPosSplitData
    {
        public long splitID;
        public float min;
        public float max;
        public int count;

        public PathPosSplitData(long id, float min, float max)
        {
            this.splitID = id;
            this.min = min;
            this.max = max;
            this.count = 0;
        }

        public float center
        {
            get
            {
                return (this.min + this.max) / 2;
            }
        }

        public Vector3 centerDir
        {
            get
            {
                return CommonUtil.EulerTVector(this.center);
            }
        }

        public void ClearCount()
        {
            this.count = 0;
        }
    }
}
