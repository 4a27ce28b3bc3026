/*
 * Decides whether other players' hero models may be shown in full, and counts how many actors
 * share each model group. Groups are keyed one of two ways: by hero id in m_curLoadHeroModelDist,
 * or by a string built from the hero id and cloth resource ids in m_curLoadHeroModelDist1.
 * m_modelLoadType picks which dictionary every method reads. AddPlayerToList and
 * RemovePlayerByList adjust group counts only for other players' PLAYER objects. IsCanLoadModel
 * combines scene rules, camera visibility and the scene config caps to give its answer. In hero-id
 * mode, CheckOutDate purges zero-count groups, starts a timer once whose callback runs it again,
 * and reloads simple models that now fit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using Battle.Engine.InputData;
using Battle;

namespace CysaVel
{
    public class ViewModelManager
    {
        public enum ModelLoadType
        {
            ModelListByHeroIdAndCloth,      //0=按照heroid和cloth加载一个显示  目前经典模式
            ModelListByCloth,               //1=按照wearsId加载一个显示        目前简易模式
        }
        /// <summary>
        /// Public and set from outside; it defaults to ModelListByHeroIdAndCloth, the enum's first
        /// value.
        /// </summary>
        public ModelLoadType m_modelLoadType;
        /// <summary>
        /// Actors added and not yet removed, clamped at zero; CanLoadNewViewModel compares it with
        /// the scene cap.
        /// </summary>
        private int m_showModelListCount;
        private int m_loadSimpleModelCount;

        /// <summary>
        /// -1 means no timer yet; CheckOutDate creates it once, and Destory stops it and resets to
        /// -1.
        /// </summary>
        private int m_timeId = -1;
        private Coroutine m_delayTimeClearModelRC = null;   //延时销毁队列

        /// <summary>
        /// Scratch list of zero-count keys, gathered first because removing from a dictionary while
        /// enumerating it throws.
        /// </summary>
        private List<int> m_outdateList = new List<int>();
        private Dictionary<int, ViewModelInfo> m_curLoadHeroModelDist = new Dictionary<int, ViewModelInfo>();//当前加载的模型

        /// <summary>
        /// Keyed by the string from GetKeyByHeroIdCloth.
        /// </summary>
        private Dictionary<string, ViewModelInfo> m_curLoadHeroModelDist1 = new Dictionary<string, ViewModelInfo>();//当前加载的模型

        /// <summary>
        /// Reused for every key so building a key allocates no new builder; Destory sets it to
        /// null, so keys can only be built before Release.
        /// </summary>
        private System.Text.StringBuilder m_modelKeySB = null;

        public ViewModelManager()
        {
            Init();
        }

        private void Init()
        {
            m_showModelListCount = 0;
            m_loadSimpleModelCount = 0;
            m_delayTimeClearModelRC = null;
            m_modelKeySB = new System.Text.StringBuilder();
        }

        //检查当前角色是否可以创建 并管理创建和销毁相关的
        public bool IsCanLoadModel(ViewActor ctrl)
        {
            // Single-player scenes, the local player and actors owned by this client's player id
            // are always allowed and skip the caps.
            if (SceneManager.Instance.sceneType == SceneType.SINGLE
            || ctrl.isLocalPlayer|| ctrl.instHeroData.player.playerID == NetManager.Instance.playerID )
                return true;
            if(SceneManager.Instance.battleType== DictBattleTypeEnum.CountryBattle
                || SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            {
                // A country flag actor is always loaded in these battle types.
                if (ctrl.isCountryFlag) return true;
                // In fluency mode, other players in the local player's country get no model; this
                // needs PlayerObjCtrl to be non-null.
                if (GuoZhanMgr.Inst.GuoZhanFluencyMode && ctrl.instHeroData.player.playerID != NetManager.Instance.playerID 
                    && SceneManager.Instance.m_battleView.PlayerObjCtrl != null
                    && SceneManager.Instance.m_battleView.PlayerObjCtrl.CountryType == ctrl.CountryType)
                    return false;
            }
            // Actors outside the camera are refused before any group bookkeeping.
            if (!ctrl.heroInCameraViewArea) return false; //不在相机范围 就不加载模型
            if (m_modelLoadType == ModelLoadType.ModelListByHeroIdAndCloth)
                CheckOutDate();
            return IsAddModelList(ctrl);
        }

        private int GetMaxTypeNumByQuality()
        {
            // Fallback of 3 for any quality level other than 0, 1 or 2.
            int countryLoadModelMaxCount = 3;
            //质量等级
            int curQuality = SceneSettingMgr.Inst.GetCurQuality();
            //根据质量等级配置显示模型数
            switch (curQuality)
            {
                case 0://低
                    countryLoadModelMaxCount = 5;
                    break;
                case 1://中
                    countryLoadModelMaxCount = 10;
                    break;
                case 2://高
                    countryLoadModelMaxCount = 20;
                    break;
            }
            return countryLoadModelMaxCount;
        }

        //检查显示模型列表 是否已满  根据场景配置来设定
        public bool IsAddModelList(ViewActor ctrl)
        {
            // Caps the number of distinct groups, not actors; the source depends on the simple
            // model option.
            int countryLoadModelMaxCount = 1;
            //允许最大显示数 普通场景 //是否开启简易模型
            if (BaseSetDataManager.Instance.IsOpenSimpleModel)
            {
                countryLoadModelMaxCount = SceneManager.Instance.sceneConfigData.mmoShowModelMaxCount;
            }
            else
            {
                countryLoadModelMaxCount = SceneManager.Instance.sceneConfigData.playerModelMaxCount;
            }
            if (m_modelLoadType == ModelLoadType.ModelListByHeroIdAndCloth)
            {
                int heroId = ctrl.instHeroData.heroId;
                // A known group with simple models on is accepted while its count is below
                // mmoLoadHeroMaxCount; for example, with a max of 3, a count of 3 is refused. With
                // simple models off, a known group is always accepted.
                if (m_curLoadHeroModelDist.ContainsKey(heroId))
                {
                    //是否开启简易模型
                    if (BaseSetDataManager.Instance.IsOpenSimpleModel)
                    {
                        if (m_curLoadHeroModelDist[heroId].LoadHeroCount < SceneManager.Instance.sceneConfigData.mmoLoadHeroMaxCount)
                            return true;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // A new group is accepted only while the number of groups is below the cap;
                    // for example, a cap of 5 with 5 groups refuses it.
                    if (m_curLoadHeroModelDist.Count < countryLoadModelMaxCount)
                        return true;
                }
                return false;
            }
            else if (m_modelLoadType == ModelLoadType.ModelListByCloth)
            {
                // Same rules as hero-id mode, but keyed by the outfit string.
                string heroIdClothKey = GetKeyByHeroIdCloth(ctrl);
                if (m_curLoadHeroModelDist1.ContainsKey(heroIdClothKey))
                {
                    //是否开启简易模型
                    
                    if (BaseSetDataManager.Instance.IsOpenSimpleModel)
                    {
                        if (m_curLoadHeroModelDist1[heroIdClothKey].LoadHeroCount < SceneManager.Instance.sceneConfigData.mmoLoadHeroMaxCount)
                            return true;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    if (m_curLoadHeroModelDist1.Count < countryLoadModelMaxCount)
                        return true;
                }
                return false;
            }

            // Any other mode value is refused.
            return false;
        }

        //超时检查
        private void CheckOutDate()
        {
            if (m_delayTimeClearModelRC != null)
            {
                RunCoroutine.Stop(m_delayTimeClearModelRC);
                m_delayTimeClearModelRC = null;
            }

            if (m_timeId == -1)
            {
                // Config seconds become milliseconds, so 1.5 becomes 1500.
                int delayTime = (int)(SceneManager.Instance.sceneConfigData.mmoDelayedClearModelListTime*1000);
                // Created only while m_timeId is -1; its callback re-enters CheckOutDate.
                m_timeId = TimerFactory.GetInstance().CreateAndStart(delayTime, TimeIntervalCall, true,true,true);
            }
            m_outdateList.Clear();
            // Keys are collected here and destroyed in the loop below, because
            // DestroyHeroModelInfo removes entries from the dictionary.
            var iter = m_curLoadHeroModelDist.GetEnumerator();
            while (iter.MoveNext())
            {
                //判断加载数量
                if (iter.Current.Value.LoadHeroCount == 0)
                {
                    m_outdateList.Add(iter.Current.Key);
                }
            }
            //销毁不再加载的模型信息
            for (int i = 0; i < m_outdateList.Count; i++)
			{
			    DestroyHeroModelInfo(m_outdateList[i]);    
			}
            m_outdateList.Clear();
            //检查SimpleModel是否需要切换成正常模型
            CheckChangeSimpleModelToClassic();
        }

        /// <summary>
        /// The timer's string argument is ignored.
        /// </summary>
        void TimeIntervalCall(string str)
        {
            CheckOutDate();
        }

        //简易模型在可以加入显示列表时，再变回正常模型
        private void CheckChangeSimpleModelToClassic()
        {
            // Each player allowed by IsAddModelList that currently shows a simple model is
            // unloaded and loaded again through the battle view.
            Dictionary<long, ViewActor>.Enumerator iter =  SceneManager.Instance.m_battleView.Players.GetEnumerator();
            while (iter.MoveNext())
            {
                ViewActor actor = iter.Current.Value;
                if (IsAddModelList(actor))
                {
                    if (actor.IsSimpleModel)
                    {
                        SceneManager.Instance.m_battleView.UnLoadViewModel(actor);
                        SceneManager.Instance.m_battleView.LoadViewModel(actor);
                    }
                }
            }
        }

        private void DestroyHeroModelInfo(int key)
        {
            // The key must exist, or the indexer throws KeyNotFoundException; callers pass only
            // keys just read from this dictionary.
            ViewModelInfo vInfo = m_curLoadHeroModelDist[key];
            m_curLoadHeroModelDist.Remove(key);         //必须放前面 先移除
            vInfo.Destroy();
        }

        #region 旧接口
        /// <summary>
        /// 是否能创建模型
        /// </summary>
        public bool CanLoadNewViewModel(ViewActor actor)
        {
            // The local player's actors and non-PLAYER objects are always allowed.
            if (actor.instHeroData.player.playerID == NetManager.Instance.playerID)
                return true;
            if (actor.instHeroData.objType != ObjType.PLAYER) return true;
            // Strictly greater, so with a max of 10 a count of 10 passes and 11 is refused.
            if (m_showModelListCount > SceneManager.Instance.sceneConfigData.playerModelMaxCount)
            {
                return false;
            }
            return true;
        }

        //加载简易模型时改变简易模型加载数量
        public void ChangeLoadSimpleModelCount(bool isAdd)
        {
            if (isAdd)
            {
                m_loadSimpleModelCount++;
            }
            else
            {
                if (m_loadSimpleModelCount > 0)
                    m_loadSimpleModelCount--;
            }
            // A simple model also counts toward the overall shown-model count.
            ChangeShowModelListCount(isAdd);
        }

        //添加模型时，改变显示模型数量
        public void ChangeShowModelListCount(bool isAdd)
        {
            if (isAdd)
            {
                m_showModelListCount++;
            }
            else
            {
                // Clamped so that unmatched removals stay at zero.
                if (m_showModelListCount > 0)
                    m_showModelListCount--;
            }
        }

        //是否为需要控制显示数量的其他玩家角色
        private bool IsModelListControl(ViewActor actor)
        {
            // Only other players' PLAYER objects take part in group counting.
            if (actor.instHeroData.player.playerID != NetManager.Instance.playerID
                && actor.instHeroData.objType == ObjType.PLAYER)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 控制显示模型
        /// <summary>
        /// 增加一个角色到加载队列
        /// </summary>
        public void AddPlayerToList(ViewActor actor)
        {
            if (!IsModelListControl(actor))
                return;
            if (m_modelLoadType == ModelLoadType.ModelListByHeroIdAndCloth)
            {
                int heroId = actor.instHeroData.heroId;
                // The first actor creates the entry with a count of 1; later actors with the same
                // hero id increment it.
                if (!m_curLoadHeroModelDist.ContainsKey(heroId))
                {
                    ViewModelInfo vmInfo = new ViewModelInfo();
                    vmInfo.InitData(actor);
                    m_curLoadHeroModelDist.Add(heroId, vmInfo);
                }
                else
                {
                    m_curLoadHeroModelDist[heroId].AddModel(actor);
                }
                // The overall count rises in both branches.
                ChangeShowModelListCount(true);
            }
            else if (m_modelLoadType == ModelLoadType.ModelListByCloth)
            {
                string heroIdClothKey = GetKeyByHeroIdCloth(actor);
                if (!m_curLoadHeroModelDist1.ContainsKey(heroIdClothKey))
                {
                    ViewModelInfo vmInfo = new ViewModelInfo();
                    vmInfo.InitData(actor);
                    m_curLoadHeroModelDist1.Add(heroIdClothKey, vmInfo);
                }
                else
                {
                    m_curLoadHeroModelDist1[heroIdClothKey].AddModel(actor);
                }
                ChangeShowModelListCount(true);
            }
        }

        /// <summary>
        /// 移除角色从加载队列
        /// </summary>
        /// <param name="actor"></param>
        public void RemovePlayerByList(ViewActor actor)
        {
            if (!IsModelListControl(actor))
                return;
            if (m_modelLoadType == ModelLoadType.ModelListByHeroIdAndCloth)
            {
                int heroId = actor.instHeroData.heroId;
                // Counts change only for a known key with a positive count; otherwise both counts
                // are left alone.
                if (m_curLoadHeroModelDist.ContainsKey(heroId) && m_curLoadHeroModelDist[heroId].LoadHeroCount > 0)
                {
                    m_curLoadHeroModelDist[heroId].SubModel();
                    ChangeShowModelListCount(false);
                }
                // Hero-id mode purges through CheckOutDate; outfit-key mode removes a key below as
                // soon as its count reaches zero.
                CheckOutDate();

            }
            else if (m_modelLoadType == ModelLoadType.ModelListByCloth)
            {
                // The key is rebuilt from the actor's current equipment, so it must match the key
                // used when the actor was added, or nothing is decremented.
                string heroIdClothKey = GetKeyByHeroIdCloth(actor);
                if (m_curLoadHeroModelDist1.ContainsKey(heroIdClothKey) && m_curLoadHeroModelDist1[heroIdClothKey].LoadHeroCount > 0)
                {
                    m_curLoadHeroModelDist1[heroIdClothKey].SubModel();
                    ChangeShowModelListCount(false);
                    // In outfit mode an entry is removed, and then destroyed, as soon as its count
                    // reaches zero.
                    if (m_curLoadHeroModelDist1[heroIdClothKey].LoadHeroCount == 0)
                    {
                        ViewModelInfo vInfo = m_curLoadHeroModelDist1[heroIdClothKey];
                        m_curLoadHeroModelDist1.Remove(heroIdClothKey);
                        vInfo.Destroy();
                    }
                }
            }

        }

        private bool IsHeroClothKeyEquals(ViewActor actor, ViewActor actor1)
        {
            // True when both actors have the same hero id and the same cloth resource ids in the
            // same equipment order.
            if (string.Equals(GetKeyByHeroIdCloth(actor), GetKeyByHeroIdCloth(actor1)))
                return true;
            return false;
        }

        private string GetKeyByHeroIdCloth(ViewActor actor)
        {
            // Clears the shared builder before reuse.
            m_modelKeySB.Remove(0, m_modelKeySB.Length);
            m_modelKeySB.Append(actor.instHeroData.heroId);
            for (int i = 0; i < actor.instHeroData.equipData.Count; i++)
            {
                InputEquipData equipData = actor.instHeroData.equipData[i];
                // Non-cloth or unknown equipment adds 0 but keeps its slot; for example, hero 1001
                // with cloth resId 55 and one weapon gives "1001;55;0".
                int resId = 0;
                var dictPartModel = DictDataManager.Instance.dictPartUnit.GetModel(equipData.equipId);
                if (dictPartModel != null && dictPartModel.equipType == 1)
                {
                    resId = dictPartModel.resId;
                }
                m_modelKeySB.Append(";");
                m_modelKeySB.Append(resId);
            }
            return m_modelKeySB.ToString();
        } 
        #endregion

        public void Release()
        {
            Destory();
        }

        /// <summary>
        /// Entries are cleared without their Destroy being called.
        /// </summary>
        private void Destory()
        {
            m_showModelListCount = 0;
            m_loadSimpleModelCount = 0;
            m_curLoadHeroModelDist.Clear();
            m_curLoadHeroModelDist1.Clear();
            m_modelKeySB = null;

            // Stops and removes the timer so its callback no longer runs CheckOutDate.
            if (m_timeId != -1)
            {
                TimerFactory.GetInstance().Stop(m_timeId);
                TimerFactory.GetInstance().Remove(m_timeId);
                m_timeId = -1;
            }


            if (m_delayTimeClearModelRC != null)
            {
                RunCoroutine.Stop(m_delayTimeClearModelRC);
                m_delayTimeClearModelRC = null;
            }
        }
    }
}
