/*
 * Loads the execution tables for one level and keeps them for lookup. LoadLevel reads the level
 * record synchronously, then starts four file reads, for units, steps, triggers and actions. Each
 * reader's callback parses its rows into a dictionary keyed by id, stores it and counts down, and
 * the caller's callback runs once all four have reported. Unload drops the record and the tables,
 * after which the getters return null. One shared instance, created on first access of Inst, holds
 * this state, so loading a new level overwrites the previous one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class ExeDataLoad
    {
        static ExeDataLoad inst = null;
        /// <summary>
        /// Creates the shared instance on first read and returns that same object afterwards.
        /// </summary>
        public static ExeDataLoad Inst
        {
            get
            {
                if (inst == null)
                {
                    inst = new ExeDataLoad();
                }
                return inst;
            }
        }

        /// <summary>
        /// Runs once per finished table. Only the call that brings the count from 1 to 0 runs the
        /// stored callback. For example, after LoadLevel sets 4, the first three completions do
        /// nothing and the fourth fires it.
        /// </summary>
        void OnLoadFinished()
        {
            m_loadCount--;
            if (m_loadCount == 0)
            {
                if (m_loadCallBack != null)
                {
                    m_loadCallBack();
                }
            }
        }

        /// <summary>
        /// The callback and count are stored before any read starts, so a table that finishes early
        /// still counts down from 4. Paths are built from the level number: level 3 gives
        /// Dict/level3_exec_unit.txt, Dict/level3_exec_step.txt, Dict/level3_trig.txt and
        /// Dict/level3_act.txt. The level record is set before any table is read.
        /// </summary>
        public void LoadLevel(int level, Void_Void callBack)
        {
            m_loadCallBack = callBack;
            string fileBase = "Dict/level" + level.ToString();
            m_curLevelData = LoadLvData(level);
            m_loadCount = 4;
            LoadUnitData(fileBase + "_exec_unit.txt");
            LoadStepData(fileBase + "_exec_step.txt");
            LoadTriggerData(fileBase + "_trig.txt");
            LoadActionData(fileBase + "_act.txt");
        }

        /// <summary>
        /// Clears the level record and all four tables, but leaves the stored callback and count as
        /// they are.
        /// </summary>
        public void Unload()
        {
            m_curLevelData = null;
            m_grpDatas = null;
            m_itemDatas = null;
            m_triggers = null;
            m_actions = null;
        }

        public LvData CurLevelData
        {
            get
            {
                return m_curLevelData;
            }
        }
        public Dictionary<int, ExecUnitData> UnitDatas
        {
            get
            {
                return m_grpDatas;
            }
        }

        /// <summary>
        /// Returns null when the tables are not loaded, have been unloaded, or lack the id; the
        /// other three Get methods follow the same pattern.
        /// </summary>
        public ExecUnitData GetUnitData(int unitId)
        {
            if (UnitDatas != null && UnitDatas.ContainsKey(unitId))
            {
                return UnitDatas[unitId];
            }
            return null;
        }

        public Dictionary<int, ExecStepData> StepDatas
        {
            get
            {
                return m_itemDatas;
            }
        }

        public ExecStepData GetStepData(int stepId)
        {
            if (StepDatas != null && StepDatas.ContainsKey(stepId))
            {
                return StepDatas[stepId];
            }
            return null;
        }

        public Dictionary<int, ExeTriggerData> Triggers
        {
            get
            {
                return m_triggers;
            }
        }

        public ExeTriggerData GetTriggerData(int triggerId)
        {
            if (Triggers != null && Triggers.ContainsKey(triggerId))
            {
                return Triggers[triggerId];
            }
            return null;
        }

        public Dictionary<int, ExeActionData> Actions
        {
            get
            {
                return m_actions;
            }
        }

        public ExeActionData GetActionData(int actionId)
        {
            if (Actions != null && Actions.ContainsKey(actionId))
            {
                return Actions[actionId];
            }
            return null;
        }

        /// <summary>
        /// Copies the id, copy id and group id list from the all-levels entry whose copy id matches
        /// level. Logs a warning and returns null when no entry matches.
        /// </summary>
        LvData LoadLvData(int level)
        {
            DictAllLevels.Model data = DictDataManager.Instance.dictAllLevels.GetModelByCopyId(level);
            if (data == null)
            {
                LogFact.Inst().LogWarning("error! ");
                return null;
            }
            LvData resultData = new LvData();
            resultData.id = data.id;
            resultData.copyId = data.copyId;
            resultData.exe_grp_id = data.exe_grp_id;
            return resultData;
        }
        /// <summary>
        /// The reader is handed the parse callback and is not kept here; its rows arrive through
        /// OnLoadUnitData.
        /// </summary>
        void LoadUnitData(string fileName)
        {
            DictFileReader fileReader = new DictFileReader(fileName, OnLoadUnitData);
        }

        /// <summary>
        /// Reads rows until ReadRow gives null or an empty row. The columns are id, name, step id
        /// list and bind id list. A repeated id is logged and skipped, so the first row with that
        /// id wins. The table is stored only after the whole file is parsed, and then counted as
        /// finished.
        /// </summary>
        void OnLoadUnitData(DictFileReader fileReader)
        {
            Dictionary<int, ExecUnitData> tmpList = new Dictionary<int, ExecUnitData>();
            while (true)
            {
                string[] rowData = fileReader.ReadRow();
                if (rowData == null || rowData.Length == 0)
                {
                    break;
                }
                ExecUnitData data = new ExecUnitData();
                data.id = DictTypeConvert.ParseInt(rowData[0]);
                data.name = DictTypeConvert.ParseString(rowData[1]);
                data.exe_step_id = DictTypeConvert.ParseArrayInt(rowData[2]);
                data.bind_id = DictTypeConvert.ParseArrayInt(rowData[3]);
                if (!tmpList.ContainsKey(data.id))
                    tmpList.Add(data.id, data);
                else
                    Debug.LogError("ExecUnitData Parse:Same Key = " + data.id);
            }
            m_grpDatas = tmpList;
            OnLoadFinished();
        }


        void LoadStepData(string fileName)
        {
            DictFileReader fileReader = new DictFileReader(fileName, OnLoadStepData);
        }

        /// <summary>
        /// Uses the same row loop as the unit table; the columns are id, trigger id, action id,
        /// group and name. The group column decides which ExeStepGrp a step joins in ExeUnit.Init.
        /// </summary>
        void OnLoadStepData(DictFileReader fileReader)
        {
            Dictionary<int, ExecStepData> tmpList = new Dictionary<int, ExecStepData>();
            while (true)
            {
                string[] rowData = fileReader.ReadRow();
                if (rowData == null || rowData.Length == 0)
                {
                    break;
                }
                ExecStepData data = new ExecStepData();
                data.id = DictTypeConvert.ParseInt(rowData[0]);
                data.trig_id = DictTypeConvert.ParseInt(rowData[1]);
                data.act_id = DictTypeConvert.ParseInt(rowData[2]);
                data.group = DictTypeConvert.ParseInt(rowData[3]);
                data.name = DictTypeConvert.ParseString(rowData[4]);
                if (!tmpList.ContainsKey(data.id))
                    tmpList.Add(data.id, data);
                else
                    Debug.LogError("ExecStepData Parse:Same Key = " + data.id);
            }
            m_itemDatas = tmpList;
            OnLoadFinished();
        }

        void LoadTriggerData(string fileName)
        {
            DictFileReader fileReader = new DictFileReader(fileName, OnLoadTriggerData);
        }

        /// <summary>
        /// The columns are id, type, sub type and a list of parameter strings. Type stays a string,
        /// and ExeTriggerFact matches it as text.
        /// </summary>
        void OnLoadTriggerData(DictFileReader fileReader)
        {
            Dictionary<int, ExeTriggerData> tmpList = new Dictionary<int, ExeTriggerData>();
            while (true)
            {
                string[] rowData = fileReader.ReadRow();
                if (rowData == null || rowData.Length == 0)
                {
                    break;
                }
                ExeTriggerData data = new ExeTriggerData();
                data.id = DictTypeConvert.ParseInt(rowData[0]);
                data.type = DictTypeConvert.ParseString(rowData[1]);
                data.sub_type = DictTypeConvert.ParseString(rowData[2]);
                data.param = DictTypeConvert.ParseArrayString(rowData[3]);
                if (!tmpList.ContainsKey(data.id))
                    tmpList.Add(data.id, data);
                else
                    Debug.LogError("ExeTriggerData Parse:Same Key = " + data.id);
            }
            m_triggers = tmpList;
            OnLoadFinished();
        }

        void LoadActionData(string fileName)
        {
            DictFileReader fileReader = new DictFileReader(fileName, OnLoadActionData);
        }

        /// <summary>
        /// Same layout and rules as the trigger table, stored as the action table.
        /// </summary>
        void OnLoadActionData(DictFileReader fileReader)
        {
            Dictionary<int, ExeActionData> tmpList = new Dictionary<int, ExeActionData>();
            while (true)
            {
                string[] rowData = fileReader.ReadRow();
                if (rowData == null || rowData.Length == 0)
                {
                    break;
                }
                ExeActionData data = new ExeActionData();
                data.id = DictTypeConvert.ParseInt(rowData[0]);
                data.type = DictTypeConvert.ParseString(rowData[1]);
                data.sub_type = DictTypeConvert.ParseString(rowData[2]);
                data.param = DictTypeConvert.ParseArrayString(rowData[3]);
                if (!tmpList.ContainsKey(data.id))
                    tmpList.Add(data.id, data);
                else
                    Debug.LogError("ExeActionData Parse:Same Key = " + data.id);
            }
            m_actions = tmpList;
            OnLoadFinished();
        }

        /// <summary>
        /// Set synchronously by LoadLevel; it is null after Unload or when the level has no record.
        /// </summary>
        LvData m_curLevelData = null;

        /// <summary>
        /// Unit data keyed by unit id, exposed as UnitDatas.
        /// </summary>
        Dictionary<int, ExecUnitData>       m_grpDatas;
        /// <summary>
        /// Step data keyed by step id, exposed as StepDatas.
        /// </summary>
        Dictionary<int, ExecStepData>       m_itemDatas;
        Dictionary<int, ExeTriggerData>     m_triggers;
        Dictionary<int, ExeActionData>      m_actions;
        /// <summary>
        /// Completion callback from the latest LoadLevel; a later call replaces it.
        /// </summary>
        Void_Void                           m_loadCallBack;
        /// <summary>
        /// Number of tables still loading for the current LoadLevel.
        /// </summary>
        int                                 m_loadCount;
    }
}
