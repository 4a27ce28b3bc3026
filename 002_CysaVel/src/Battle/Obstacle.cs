/*
 * Shows an obstacle as pooled effect objects driven by a two-state CLOSE/OPEN machine. Init must
 * run first to store the engine obstacle and its model data. LoadObstacle then maps the engine
 * state and calls ChangeState. Every state change returns all current effects to the pool, cancels
 * pending timers, spawns the transition effect and schedules a timer that spawns the looping idle
 * effect once the transition time has passed. While the obstacle is closed, Update can switch the
 * close loop effect on or off depending on where the hero stands relative to the obstacle's
 * forward axis.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using CysaVel;
namespace Battle
{
    public class Obstacle : MonoBehaviour
    {
        public enum StateType//传送门状态 
        {
            CLOSE,//关闭
            OPEN,//开启
        }
		
		GameObject m_obstacleOpenObj=null;
		GameObject m_obstacleCloseObj = null;
        GameObject m_obstacleOpenLoopObj = null;
        public GameObject m_obstacleCloseLoopObj = null;
         
		 
		 public EngineObstacle m_instObstacleData;
        DictObstacle.Model data_model;//数据模型

        /// <summary>
        /// Timer ids created by ChangeState; they are stopped and removed on the next change or in
        /// Destroy.
        /// </summary>
        List<int> tiemFactoryIdList = new List<int>();

        /// <summary>
        /// The setter only stores the value; ChangeState is what rebuilds the effects.
        /// </summary>
        private StateType m_stateType = StateType.CLOSE;//状态 
        public StateType stateType
        {
            set
            {
				 m_stateType = value;
            }
            get
            {
                return m_stateType;
            }
        }

		public long guId
		{
			get
			{
				// 0 until Init has supplied the engine obstacle.
				return (m_instObstacleData != null) ? m_instObstacleData.guid : 0;
			}
		}

        /// <summary>
        /// Folder prefix that GetRes puts in front of model resource names.
        /// </summary>
        private string m_path = "Effect/";

        public void Init(EngineObstacle instObstacle)
        {
            m_instObstacleData = instObstacle;
            data_model = instObstacle.obModelData;
        }
        //更新动画特效的显示
        void Update()
        {
            if (SceneManager.Instance.m_battleView.viewBattleTypeInterface.IsUpdateObstacleShowByDistance() == true)
            {
                UpdateObstacleShowByDistance();
            }
        }

        void UpdateObstacleShowByDistance()
        {
            // Only the closed state's loop effect depends on distance; the open state is never
            // toggled here.
            if (stateType == StateType.CLOSE)
            {
                //当前不关闭循环动画时，需要检测视角
                float distance = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.ObstacleShowDis);
                Vector3 heroPosition = Vector3.zero;
                if (SceneManager.Instance.m_battleView.PlayerObjCtrl != null)
                {
                    heroPosition = SceneManager.Instance.m_battleView.PlayerObjCtrl.transform.position;
                }
                Vector3 sourcePosition = gameObject.transform.position;

                Vector3 toTargetDir = heroPosition - sourcePosition;
                float toTargetDis = Vector3.Distance(heroPosition, sourcePosition);
                // toUpward is the hero's distance along the forward axis and toForward is the
                // distance sideways from it. For example, a hero 3 units ahead and 4 to the side
                // gives toTargetDis 5, toUpward 3 and toForward 4.
                float toUpward = Mathf.Abs(toTargetDis * Vector3.Dot(toTargetDir.normalized, m_instObstacleData.forward.normalized));
                float toForward = Mathf.Abs(toTargetDis * Vector3.Cross(toTargetDir.normalized, m_instObstacleData.forward.normalized).magnitude);
                // 没看到
                if (toUpward > distance)
                {
                    if (m_obstacleCloseLoopObj != null)
                    {
                        m_obstacleCloseLoopObj.SetActive(false);
                    }
                }
                else
                {
                    // 看到
                    if (m_obstacleCloseLoopObj != null)
                    {
                        // The loop shows only within half the model length sideways. For example,
                        // a length of 6 allows up to 3 units.
                        if (toForward < (float)(m_instObstacleData.obModelData.length * 0.5))
                        {
                            m_obstacleCloseLoopObj.SetActive(true);
                        }
                        else
                        {
                            m_obstacleCloseLoopObj.SetActive(false);
                        }
                    }
                }
            }
        }



        public void LoadObstacle(EngineObstacle instObstacle)
        {
            if (instObstacle.currentState == ObstacleState.Close)
            {
                stateType = StateType.CLOSE;
            }
            else
            {
                stateType = StateType.OPEN;
            }
            // ChangeState runs even if the state is unchanged, so the effects are always rebuilt.
            ChangeState(stateType);
        }


        //状态切换                      
        public void ChangeState(StateType state)
        {
            DestroyAllObj();
            foreach (Int32 timerId in tiemFactoryIdList)
            {
                TimerFactory.GetInstance().Stop(timerId);
                TimerFactory.GetInstance().Remove(timerId);
            }
            tiemFactoryIdList.Clear();
            if (state == StateType.CLOSE)
            {
                m_obstacleCloseObj = GetRes(data_model.close);
                if (m_obstacleCloseObj != null)
                {
                    // The timer runs for closeTiem seconds converted to milliseconds. It is
                    // started whether or not the transition effect loaded, so the idle loop still
                    // appears. The transition effect goes back to the pool after the same time.
                    Int32 id = TimerFactory.GetInstance().CreateAndStart((Int32)(data_model.closeTiem * 1000), ChangeCloseLoopCall, false, false, true);
                    tiemFactoryIdList.Add(id);
                    GameObjectPoolManager.Instance.Unspawn(m_obstacleCloseObj, (float)data_model.closeTiem);
                }
                else
                {
                    Int32 id = TimerFactory.GetInstance().CreateAndStart((Int32)(data_model.closeTiem * 1000), ChangeCloseLoopCall, false, false, true);
                    tiemFactoryIdList.Add(id);
                }
            }
            else if (state == StateType.OPEN)
            {
                m_obstacleOpenObj = GetRes(data_model.open);
                if (m_obstacleOpenObj != null)
                {
                    // Same as the closed branch, using openTime and the open idle loop.
                    Int32 id = TimerFactory.GetInstance().CreateAndStart((Int32)(data_model.openTime * 1000), ChangeOpenLoopCall, false, false, true);
                    tiemFactoryIdList.Add(id);
                    GameObjectPoolManager.Instance.Unspawn(m_obstacleOpenObj, (float)data_model.openTime);
                }
                else
                {
                    Int32 id = TimerFactory.GetInstance().CreateAndStart((Int32)(data_model.openTime * 1000), ChangeOpenLoopCall, false, false, true);
                    tiemFactoryIdList.Add(id);
                }
            }

            // Stored after the effects are built, whatever the previous state was.
            stateType = state;
        }

        /// <summary>
        /// Returns null for an empty name or a failed pool fetch. Otherwise it parents the object
        /// at the obstacle's origin with zero rotation, unit scale and the Battle layer.
        /// </summary>
        GameObject GetRes(string name)
        {
            GameObject obj = null;
            if (!String.IsNullOrEmpty(name))
            {
                string path = m_path + name;
                obj = GameObjectPoolManager.Instance.GetGameObjectDirect(path, true);
                if (obj != null)
                {
                    ViewTools.SetViewObjLayer(obj, "Battle", true);
                    obj.transform.parent = this.gameObject.transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localEulerAngles = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                }
            }
            return obj;
        }

        void UnLoadRes(GameObject obj)
        {
            if (obj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(obj);
            }
        }

        /// <summary>
        /// Timer callback that runs once the open transition time has passed.
        /// </summary>
        void ChangeOpenLoopCall(string a)
        {
            m_obstacleOpenLoopObj = GetRes(data_model.open_idle);
        }
        /// <summary>
        /// Timer callback that runs once the close transition time has passed.
        /// </summary>
        void ChangeCloseLoopCall(string a)
        {
            m_obstacleCloseLoopObj = GetRes(data_model.close_idle);
        }

        /// <summary>
        /// References are set to null after returning each object to the pool, so the next call
        /// does not return the same objects again.
        /// </summary>
        void DestroyAllObj()
        {
            UnLoadRes(m_obstacleOpenObj);
            m_obstacleOpenObj = null;

            UnLoadRes(m_obstacleCloseObj);
            m_obstacleCloseObj = null;

            UnLoadRes(m_obstacleOpenLoopObj);
            m_obstacleOpenLoopObj = null;

            UnLoadRes(m_obstacleCloseLoopObj);
            m_obstacleCloseLoopObj = null;

        }

        public void Destroy()
        {
            // Timers are stopped before the effects are released, so no idle loop spawns after the
            // obstacle is destroyed.
            foreach (Int32 id in tiemFactoryIdList)
            {
                TimerFactory.GetInstance().Stop(id);
                TimerFactory.GetInstance().Remove(id);
            }
            DestroyAllObj();
        }
    }
}
