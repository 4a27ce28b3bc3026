/*
 * Builds one GuideExeUnit per guide table row and, while working, handles one unit each frame. If
 * a unit is active it is ticked; otherwise the first unit not yet flagged done whose first-step
 * condition holds is started. StaticData.guideData holds the shared progress: the done flags read
 * during selection, the SetIsShowed marks and the current unit id. Completion paths (key step,
 * finished unit, error, skip) mark units shown locally and report unit or step progress to the
 * server through MainSocketController. Init leaves working false, so StartRunning must be called,
 * and SetDataBySetverData must fill guideUnits, before Update does anything.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;
namespace CysaVel
{
    /// <summary>
    /// 引导点管理器
    /// </summary>
    public class GuideExeUnitManager : MonoBehaviour
    {
        /// <summary>
        /// List order comes from the dictionary enumeration and decides which unit wins when
        /// several qualify in the same frame.
        /// </summary>
        public List<GuideExeUnit> guideUnits = new List<GuideExeUnit>();
        public GuideExeUnit currentGuideUnit;
        /// <summary>
        /// Checked on every tick together with the static EnableGuide flag, and both must be true
        /// for guidance to run.
        /// </summary>
        public bool enableDebug = true;         //是否开启引导

        /// <summary>
        /// Gates Update. Init and Release set it false, and StartRunning sets it true.
        /// </summary>
        public bool working = true;
        public bool checkDebug = false;
        internal static bool EnableGuide = true;

 
        private GuideManager guideManager;
        /// <summary>
        /// On first access this loads and instantiates the guide UI prefab, registers its UIPanel
        /// on the GUIDER layer and resets this manager's own local transform. Later reads return
        /// the cached component.
        /// </summary>
        public GuideManager GuideManager
        {
            get
            {
                if (guideManager == null)
                {
					var managerPrefab = Resources.Load("UI/Guide/GuideManager");
                    var manager = Instantiate(managerPrefab) as GameObject;                 
                    guideManager = manager.GetComponent<GuideManager>();
                    UIManager.Instance.AddPanel(manager.GetComponent<UIPanel>(), UILayerEnum.GUIDER, false);
                    transform.localPosition = Vector3.zero;
                    transform.localRotation = Quaternion.identity;
                    transform.localScale = Vector3.one;
                }
                return guideManager;
            }
        }


        public SceneManager sceneManager;
        public void Init(SceneManager sceneManager)
        {
            //因审核需要临时屏蔽引导
            if (PlatformSDK.Instance.IsTempAuditHide())
            {
                enableDebug = false;
            }

            this.sceneManager = sceneManager;
            working = false;
        }


        /// <summary>
        /// Rebuilds every unit from the dictionary and drops the active unit. It sets the field
        /// directly, so StaticData.guideData.currentUnitID keeps its old value.
        /// </summary>
        public void SetDataBySetverData()
        {
            guideUnits.Clear();
            foreach (var guide_unit in DictDataManager.Instance.dictGuideUnit.Dict)
            {
                GuideExeUnit phase = new GuideExeUnit();
                phase.Init(guide_unit.Value);
                guideUnits.Add(phase);
            }
            currentGuideUnit = null;
        }

        /// <summary>
        /// Runs the same scan as the idle branch of OrderUpdate but starts nothing. It returns true
        /// if any unit not flagged done has a passing first-step condition.
        /// </summary>
        public bool IsCanGuide()
        {
            for (int i = 0; i < guideUnits.Count; i++)
            {
                if (StaticData.guideData.units[guideUnits[i].modelData.guide_unit_id].isDone) continue;
                if (guideUnits[i].DetectCondition() == true)
                {
                    return true;
                }
            }

            return false;
        }

        void Update()
        {
            if (working == false)
                return;
            OrderUpdate(Time.deltaTime);
        }
        void OrderUpdate(float deltaTime)
        {
            if (!EnableGuide) return;
            if (enableDebug == false) return;
            if (currentGuideUnit == null)
            {
                // Only one unit starts per frame: the first qualifying one in list order, after
                // which the loop breaks.
                for (int i = 0; i < guideUnits.Count; i++)
                {
                    if (StaticData.guideData.units[guideUnits[i].modelData.guide_unit_id].isDone) continue;
                    if (guideUnits[i].DetectCondition() == true)
                    {
                        // The unit becomes current before Ready, so currentUnitID is already set
                        // when the begin event goes out.
                        SetCurrentGuideCell(guideUnits[i]);
                        guideUnits[i].Ready();
                        break;
                    }
                }
            }
            else
            {
                currentGuideUnit.OrderUpdate();
            }
        }

        //设置过调动新手引导事件
        public void SetCurrentGuideCell(GuideExeUnit newGuideCell)
        {
            currentGuideUnit = newGuideCell;

            if (currentGuideUnit != null)
            {
                StaticData.guideData.currentUnitID = currentGuideUnit.modelData.guide_unit_id;
            }
            else
            {
                // -1 records that no unit is active.
                StaticData.guideData.currentUnitID = -1;
            }
        }

        /// <summary>
        /// Sends only the unit id and the step id; local progress is not touched here.
        /// </summary>
        internal void CompleteStep(GuideExeStep doneStep)
        {
            SendStepDone(doneStep.owner.modelData.guide_unit_id, doneStep.modelData.guide_step_id);
        }

        /// <summary>
        /// Handles a failed step: hides the guide UI, completes the step's owner unit as if it had
        /// finished, and tells the server that unit is done. A null argument does nothing.
        /// </summary>
        public void Error(GuideExeStep errorBehaviour)
        {
            if(errorBehaviour == null)
                return;

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogError("出错啦，直接跳过此段引导:" + errorBehaviour.desc);
            GuideManager.Instance.HideGuide();
            CompleteUnit(errorBehaviour.owner);
            SendUnitDone(errorBehaviour.owner.modelData.guide_unit_id);
        }

        //保存当前引导步骤为关键步骤，表示已完成，已经查看
        public void CompleteKeyOrder(GuideExeStep step)
        {
            // Marks the unit and each of its equip_unit_ids as shown and reports them done, while
            // the unit itself keeps running its remaining steps.
            StaticData.guideData.SetIsShowed(step.owner.modelData.guide_unit_id);

            //当有关键引导点完成时候，发送引导完成。关键引导点定义，引导完成，但关联点没完成
            SendUnitDone(step.owner.modelData.guide_unit_id);
            foreach (int id in step.owner.modelData.equip_unit_ids)
            {
                StaticData.guideData.SetIsShowed(id);
                SendUnitDone(id);
            }
        }
        //当引导单元
        public void CompleteUnit(GuideExeUnit unit)
        {
            // Sends nothing to the server. Callers such as Error and SkipGuideCell send the
            // unit-done message themselves.
            unit.Clear();
            //把已执行过的引导点存储起来
            StaticData.guideData.SetIsShowed(unit.modelData.guide_unit_id);
            SetCurrentGuideCell(null);
        }

        public void SkipGuideCell()
        {
            // The guide UI is hidden even when no unit is active. If the active unit's id is not
            // found in guideUnits, nothing else happens.
            GuideManager.Instance.HideGuide();
            if (currentGuideUnit == null)
                return;
            GuideExeUnit cell = guideUnits.Find(obj => obj.modelData.guide_unit_id == currentGuideUnit.modelData.guide_unit_id);
            if (cell != null)
            {
                CompleteUnit(cell);
                SendUnitDone(cell.modelData.guide_unit_id);

                foreach (int id in cell.modelData.equip_unit_ids)
                {
                    StaticData.guideData.SetIsShowed(id);
                    SendUnitDone(id);
                }
            }
        }

        /// <summary>
        /// Each call sends one CSGuideUnitDone message. Skipping a unit with two equip ids
        /// therefore sends three.
        /// </summary>
        private void SendUnitDone(int unitID)
        {
            var sendMsg = new CSGuideUnitDone();
            sendMsg.unitID = unitID;
            MainSocketController.Instance.Send(OpDefine.CSGuideUnitDone, sendMsg);
        }
        private void SendStepDone(int unitID,int stepID)
        {
            var sendMsg = new CSGuideStepChange();
            sendMsg.unitID = unitID;
            sendMsg.stepID = stepID;
            MainSocketController.Instance.Send(OpDefine.CSGuideStepChange, sendMsg);
        }

        /// <summary>
        /// Stops ticks without clearing units or the current unit, so StartRunning resumes from the
        /// same state.
        /// </summary>
        internal void Release()
        {
            working = false;
        }

        internal void StartRunning()
        {
            working = true;
        }
    }

}
