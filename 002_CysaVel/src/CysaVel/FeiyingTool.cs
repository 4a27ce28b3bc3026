/*
 * Plays a named story animation over the battle scene while muting background music and hiding
 * every player and NPC actor. PlayAnimation records the current music setting, mutes the music and
 * subscribes two one-shot handlers before starting the story. The load-finished handler hides the
 * actors. The end handler fades in a mask panel, shows the actors again and restores the recorded
 * music setting. The single lazily created instance holds that setting between the start and end
 * calls.
 */
using System;
using Battle;
using CysaVel.UI;

namespace CysaVel
{
    public class FeiyingTool
    {
        public static FeiyingTool Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new FeiyingTool();
                }
                return s_instance;
            }
        }

        public void PlayAnimation(string aniName)
        {
            m_origBgmEnable = AudioManager.Inst.IsBGMEnable();
            AudioManager.Inst.SetBGMEnable(false);
            // Both handlers are subscribed before the story starts so its events reach them; each
            // handler unregisters itself on its first call.
            SceneEventManager.Register(SceneEvent.Type.SEvt_CopyAnimEnd, OnPlayEnd);
            SceneEventManager.Register(SceneEvent.Type.SEvt_CopyAnimLodFin, OnLoadFin);

            StoryMgrFact.Inst().Start(aniName);
        }

        private void OnLoadFin(SceneEvent evt)
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CopyAnimLodFin, OnLoadFin);
            this.HideModel();
        }
        private void OnPlayEnd(SceneEvent evt)
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CopyAnimEnd, OnPlayEnd);
            BoxManager.intance.CreatMaskPanel(UIMaskPanel.MaskType.BlackToWhite, 1.0f);

            this.ShowModel();
            AudioManager.Inst.SetBGMEnable(m_origBgmEnable);

        }
        private void HideModel()
        {
            foreach (ViewActor actor in SceneManager.Instance.m_battleView.Players.Values)
            {
                actor.Hide();
            }
            foreach (ViewActor actor in SceneManager.Instance.m_battleView.Npcs.Values)
            {
                actor.Hide();
            }
        }

        private void ShowModel()
        {
            foreach (ViewActor actor in SceneManager.Instance.m_battleView.Players.Values)
            {
                actor.Show();
            }
            foreach (ViewActor actor in SceneManager.Instance.m_battleView.Npcs.Values)
            {
                actor.Show();
            }
            NpcVisibleMgr.Inst.FreshNpcAfterAnimation();
        }

        private static FeiyingTool s_instance;
        private bool m_origBgmEnable;
    }

}
