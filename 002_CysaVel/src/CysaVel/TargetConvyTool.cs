/*
 * Walks the player along a convoy path one scene point at a time, switching to an enemy actor
 * whenever one whose belongGuid matches the player's objGuid is present. AutoConvy stores the
 * callbacks and task id, then either routes straight to that enemy or loads the path points and
 * scene from the convoy dictionary. Each arrival callback checks again for such an enemy before
 * moving on, so the walk is a chain of route requests sharing m_points and m_pointIdx.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CysaVel
{
    public class TargetConvyTool
    {
        private Void_Void m_endCB;
        private Void_Void m_intnerruptCB;
        private int m_convyId;
        private List<int> m_points;
        private int m_pointIdx;
        private  int m_sceneId;
        private int m_taskId;
        
        public void AutoConvy(int convyId, Void_Void endCB , Void_Void interruptCB, int taskId)
        {
            m_endCB = endCB;
            m_intnerruptCB = interruptCB;
            m_convyId = convyId;
            m_taskId = taskId;

            // The enemy check comes first, so the path is only loaded when no matching enemy
            // exists.
            Battle.ViewActor closeTarget = GetNearByTarget();
            if (closeTarget == null)
            {
                DictConvoy.Model convyModel = DictDataManager.Instance.dictConvoy.GetModel(m_convyId);
                m_points = convyModel.pathPoints;
                m_sceneId = convyModel.sceneId;
                // Resetting the index lets the same instance start a new convoy from its first
                // point.
                m_pointIdx = 0;
                GoToNextPoint();
            }
            else
            {
                //直接去怪物身边
                RouteManager.Inst.GoToTarget(closeTarget.LocalPosition, endCB, interruptCB, 1f, false, taskId);
            }
            
        }


        private Battle.ViewActor GetNearByTarget()
        {
            if (SceneManager.Instance.m_battleView.PlayerObjCtrl == null)
            {
                LogFact.Inst().LogError("主角已消失在视野中....");
                // Returning null here makes callers fall back to walking the path.
                return null;
            }
            long playerObjGuid = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid;
            // Returns the first match in dictionary enumeration order.
            foreach (var v in SceneManager.Instance.m_battleView.Enemys.Values)
            {
                if (v.instHeroData.player.belongGuid == playerObjGuid)
                {
                    return v;
                }
            }
            return null;
        }

        


        private void GoToNextPoint()
        {
            int nextPoint = m_points[m_pointIdx];
            RouteManager.Inst.GoToScenePosition(m_sceneId, nextPoint, OnArrivePoint, m_intnerruptCB, 0f,m_taskId);
        }

        private void OnArrivePoint()
        {
            Battle.ViewActor closeTarget = GetNearByTarget();
            if (closeTarget == null)
            {
                // Once the index passes the last point, endCB runs and the chain stops.
                m_pointIdx++;
                if (m_pointIdx < m_points.Count)
                {
                    GoToNextPoint();
                }
                else
                {
                    if (m_endCB != null)
                    {
                        m_endCB();
                    }
                }
            }
            else
            {
                //直接去怪物身边
                RouteManager.Inst.GoToTarget(closeTarget.LocalPosition, m_endCB, m_intnerruptCB, 1f, false, 0);
            }
           
        }
    }

}
