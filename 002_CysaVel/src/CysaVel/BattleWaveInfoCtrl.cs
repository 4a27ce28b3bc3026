/*
 * Shows the current and total wave count through a child UII_BattleWaveInfo. Open hides the
 * component, seeds the counts from TeamFubenWaveManager defaults, subscribes to the wave-change
 * scene event and refreshes. Each event overwrites the counts and refreshes again, and Close
 * unsubscribes.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 波数显示
    /// </summary>
    public class BattleWaveInfoCtrl : UIBaseCtrl
    {
        UII_BattleWaveInfo uiiComp;

        /// <summary>
        /// All three are -1 until Open fills them from the manager.
        /// </summary>
        int copyId = -1;
        int curWave = -1;
        int totalWave = -1;

        public BattleWaveInfoCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            base.Open();
            uiiComp = this.rootGo.GetComponentInChildren<UII_BattleWaveInfo>();
            uiiComp.gameObject.SetActive(false);

            copyId = TeamFubenWaveManager.Instance.GetDefaultCopyId();
            curWave = TeamFubenWaveManager.Instance.GetDefaultCurWave();
            totalWave = TeamFubenWaveManager.Instance.GetDefaultTotalWave();

            SceneEventManager.Register(SceneEvent.Type.SEvet_TeamFuben_Wave_Change, OnCondiChanged);
            Refresh();
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvet_TeamFuben_Wave_Change, OnCondiChanged);
            base.Close();
        }

        public override void Refresh()
        {
            base.Refresh();


            // Without a battle engine or room data the label is left alone. The stored counts
            // still update, so the next Refresh shows the latest values.
            if (SceneManager.Instance.m_battleEngine != null
                && SceneManager.Instance.m_battleEngine.roomData != null
                && uiiComp != null)
            {

                uiiComp.SetText(curWave, totalWave);
            }
        }

        private void OnCondiChanged(SceneEvent sceneEvent)
        {
            // Relies on this event type always carrying a SceneEvent_TeamFuben_Wave_Change; any
            // other type would leave waveEvent null.
            SceneEvent_TeamFuben_Wave_Change waveEvent = sceneEvent as SceneEvent_TeamFuben_Wave_Change;
            copyId = waveEvent.copyId;
            curWave = waveEvent.curWave;
            totalWave = waveEvent.totalWave;
            Refresh();
        }

    }
}
