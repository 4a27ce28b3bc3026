/*
 * Lazily creates a single shared manager that builds the current stage's win conditions. Inst
 * creates it and registers for PveStartBattle. On that event it clears the old list, loads the
 * copy model (the biography copy when battleType is Biography), and creates, configures and starts
 * one condition per stat_type entry. GetCondiOut rebuilds the output list from every condition.
 * Release unregisters the handler, ends all conditions and clears the manager.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class WinCondiMgr
    {
        static WinCondiMgr inst;

        // 当前关卡条件
        List<CondiBase> curCondi = new List<CondiBase>();
        /// <summary>
        /// A single list is reused by every GetCondiOut call, so a reference kept from one call
        /// sees its contents replaced by the next.
        /// </summary>
        List<CondiOut> curCondiOut = new List<CondiOut>();

        // 条件回收利用池
        Dictionary<DictCopyTargetEnum, CondiBase> condiRecycleUse = new Dictionary<DictCopyTargetEnum, CondiBase>();

        public static WinCondiMgr Inst()
        {
            if (null == inst)
            {
                inst = new WinCondiMgr();
                inst.Init();
            }

            return inst;
        }

        public static void Release()
        {
            if (null != inst)
            {
                inst.Destory();
            }

            // inst is nulled even when it was already null, so the next Inst() builds a fresh
            // manager and registers again.
            inst = null;
        }

        void Init()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_LS_PveStartBattle, OnPveStartBattle);
        }

        void Destory()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_LS_PveStartBattle, OnPveStartBattle);
            for (int i = 0; i < curCondi.Count; i++)
            {
                // Release ends every active condition. Reset, by contrast, only clears the
                // conditions' params.
                curCondi[i].End();
            }
            curCondi.Clear();
            curCondiOut.Clear();
            condiRecycleUse.Clear();
        }

        public void Start()
        { 
        
        }

        public void Reset()
        {
            for (int i = 0; i < curCondi.Count; i++)
            {
                // The conditions stay in the recycle pool, and only their params and the active
                // lists are emptied.
                curCondi[i].param.Clear();
            }
            curCondi.Clear();
            curCondiOut.Clear();
        }

        public List<CondiOut> GetCondiOut()
        {
            curCondiOut.Clear();
            for (int i = 0; i < curCondi.Count; i++)
            {
                curCondiOut.Add(curCondi[i].GetCondiOut());
            }

            return curCondiOut;
        }

        void OnPveStartBattle(SceneEvent aEvt)
        {
            Reset();

            DictCopy.Model copyModel = FubenCopy.GetModel(FubenManager.Instance.CurFightCopyId);
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
            {
                copyModel = FubenCopy.GetModel(BiographyManager.Instance.CurFightCopyId);
            }
            // stat_type and stat_param are parallel lists, so entry i of each describes the same
            // condition.
            for (int i = 0; i < copyModel.stat_type.Count; i++)
            {
                var targetType = (DictCopyTargetEnum)copyModel.stat_type[i];
                CondiBase condi = null;
                curCondi.Add(condi = GetCondi(targetType, copyModel.stat_param[i]));
				condi.curCopyData = copyModel;
                // Idx matches the condition's position in curCondi, and therefore its position in
                // the list that GetCondiOut returns.
                condi.Idx = i;
                condi.Start();
            }
        }

        /// <summary>
        /// Maps a target type to its condition class. Types it does not handle log a warning and
        /// return null.
        /// </summary>
        public CondiBase GetCondi(DictCopyTargetEnum type, string param, bool isTmp = false)
        {
            CondiBase condi = null;
            switch (type)
            {
                case DictCopyTargetEnum.KillAllEnemy:
                    condi = CreateCondi<CondiOfKillAllEnemy>(DictCopyTargetEnum.KillAllEnemy, param, isTmp);
                    break;
                case DictCopyTargetEnum.NoOneDie:
                    condi = CreateCondi<CondiOfNoOneDie>(DictCopyTargetEnum.NoOneDie, param, isTmp);
                    break;
                case DictCopyTargetEnum.TimeLimitedPass:
                    condi = CreateCondi<CondiOfTimeLimitedPass>(DictCopyTargetEnum.TimeLimitedPass, param, isTmp);
                    break;
                case DictCopyTargetEnum.NpcDie:
                    condi = CreateCondi<CondiOfNpcDie>(DictCopyTargetEnum.NpcDie, param, isTmp);
                    break;
                case DictCopyTargetEnum.NpcLife:
                    condi = CreateCondi<CondiOfNpcLife>(DictCopyTargetEnum.NpcLife, param, isTmp);
                    break;
                case DictCopyTargetEnum.AllPlayerLife:
                    condi = CreateCondi<CondiOfPlayerLife>(DictCopyTargetEnum.AllPlayerLife, param, isTmp);
                    break;
                case DictCopyTargetEnum.KillBossTime:
                    condi = CreateCondi<CondiOfKillBossTime>(DictCopyTargetEnum.KillBossTime, param, isTmp);
                    break;
                case DictCopyTargetEnum.EvtNum:
                    condi = CreateCondi<CondiOfEvtNum>(DictCopyTargetEnum.EvtNum, param, isTmp);
                    break;
                default:
                    LogFact.Inst().LogWarning("error! unknown DictCopyTargetEnum=" + type);
                    break;
            }

            return condi;
        }

        CondiBase CreateCondi<T>(DictCopyTargetEnum condiType, string param, bool isTmp) where T : CondiBase, new()
        {
            CondiBase condi = null;
            if (isTmp)
            {
                // A temporary condition is created fresh and kept out of the pool, so it does not
                // overwrite the params of the pooled one.
                condi = new T();
            }
            else if (condiRecycleUse.ContainsKey(condiType))
            {
                condi = condiRecycleUse[condiType];
            }
            else
            {
                condi = new T();
                condiRecycleUse.Add(condiType, condi);
            }
            // Params are set on every request, including pooled objects being reused.
            condi.SetParam(param);

            return condi;
        }
    }
}
