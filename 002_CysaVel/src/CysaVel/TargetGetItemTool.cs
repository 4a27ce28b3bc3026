/*
 * Runs a timed item pickup for a task. GetItemOnce puts the player in the collect state, shows the
 * general progress bar for 2 seconds and switches auto-battle to its temporary mode. When the bar
 * finishes, the player returns to idle, auto-battle is restored and a CSGetItemForTask request
 * with the stored item id is sent. QuitCollect cancels by interrupting the bar, and m_isCollecting
 * is true only between start and completion or cancel.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 目标-获取道具工具类
    /// </summary>
    public class TargetGetItemTool
    {
        private Void_Void m_endCB;
        public bool m_isCollecting = false;
        private int m_itemId;
        private BattleUIGeneralProgress m_ui;

        public void GetItemOnce(int itemId, Void_Void endCB = null)
        {
            m_itemId = itemId;
            m_endCB = endCB;
            
            SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchCollect();
            BattleUIGeneralProgress ui = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress) as BattleUIGeneralProgress;
            // Completion is reported through this callback, which reads m_itemId and m_endCB at
            // that point.
            ui.m_callBack = OnGetItemComplate;
            ui.SetDesc(LanguageManager.Instance.GetText("common", "huoquzhong"));
            ui.SetProgressTime(2f);
            ui.Show();
            // Kept so QuitCollect can interrupt this bar; the completion path leaves it set.
            m_ui = ui;
            m_isCollecting = true;
            AutoBattleMgr.Inst.TempNormal();
            
        }

        public void OnGetItemComplate(BattleUIBase ui)
        {
            AutoBattleMgr.Inst.TempNormalRestore();
            CSGetItemForTask cs = new CSGetItemForTask();
            cs.itemId = m_itemId;
            MainSocketController.Instance.Send(OpDefine.CSGetItemForTask, cs, -1, null, false, false);
            SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchIdle();
            m_isCollecting = false;
            if (m_endCB != null)
            {
                m_endCB();
            }
        }

        public void QuitCollect()
        {
            SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchIdle();
            if (m_ui != null)
            {
                m_ui.Interrupt();
                m_ui = null;
            }
            m_isCollecting = false;
        }
    }
}
