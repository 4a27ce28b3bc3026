/*
 * Shows an action button for a task target and completes the target after a progress bar.
 * ShowGoDoBtn caches the target model and picks the icon: type 34 uses icon 3 and others use
 * targetNum1. Pressing the button opens the progress bar and puts the player in the collect state.
 * When the bar finishes, type 34 sends a damage-finish message and other types complete the target
 * through TaskManager. Auto-battle enters its temporary mode when the button is shown and is
 * restored on completion or in HideGoDoBtn.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CysaVel
{
    public class TargetGoDoTool
    {
        public int m_targetId;
        private DictTaskTarget.Model m_targetModel;
        public BattleUIActionBtn m_curShowBtn;
        
        /// <summary>
        /// 显示GoDoBtn,金柝和车夫的
        /// </summary>
        public void ShowGoDoBtn(int targetId)
        {
            m_targetId = targetId;
            DictTaskTarget.Model model = DictDataManager.Instance.dictTaskTarget.GetModel(targetId);
            m_targetModel = model;
            BattleUIActionBtn ui = BattleUIMgr.Instance.GetBattleUI(BattleUIType.ActionButton)as BattleUIActionBtn;
            if (m_targetModel.targetType == 34)//消灭clazz怪金柝和车夫
            {
                ui.SetIconId(3);
            }
            else
            {
                ui.SetIconId(model.targetNum1);
            }
            
            ui.m_callBack = OnBtnClick;
            ui.Show();
            // Stored so HideGoDoBtn can hide this button later.
            m_curShowBtn = ui;
            AutoBattleMgr.Inst.TempNormal();
            //如果是金柝特殊处理下
            if (m_targetModel.targetType == 34 && TeamManager.Instance.IsInTeam && TeamManager.Instance.IsMyselfLeader() == false)
            {
                // The hide comes after TempNormal, so auto-battle stays in its temporary mode for
                // a team member who is not the leader.
                ui.Hide();
            }
        }
        
        public void OnBtnClick(BattleUIBase uiBtn)
        {
            // Cleared on click, so a later HideGoDoBtn does not hide a button that has already
            // been used.
            m_curShowBtn = null;
            BattleUIBase uiProgress = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress);
            uiProgress.m_callBack = OnProgressComplete;
            uiProgress.Show();
            SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchCollect();
        }

        public void OnProgressComplete(BattleUIBase uiProgress)
        {
            AutoBattleMgr.Inst.TempNormalRestore();
            SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchIdle();
            // OnBtnClick must run first, since this branch reads the m_targetModel cached by
            // ShowGoDoBtn.
            if (m_targetModel.targetType == 34)//金柝需要发送
            {
                DamageManager.Instance.SendDamageFinish();
            }
            else
            {
                TaskManager.Instance().CompleteTarget(m_targetId);    
            }
            
        }

        public void HideGoDoBtn()
        {
            // Auto-battle is restored even when no button is showing.
            AutoBattleMgr.Inst.TempNormalRestore();
            if(m_curShowBtn != null)
            {
                m_curShowBtn.Hide();    
            }
            
            m_curShowBtn = null;
        }

    }
    
}
