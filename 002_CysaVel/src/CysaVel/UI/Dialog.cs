using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// One episode (剧情) played step by step in Episode/UIDialogPage: each StartPlay shows the
    /// next step in orderId order, and the call after the last step closes the page and runs the
    /// end callback. The last step of a task or reborn episode carries the episode buttons, which
    /// then take the place of the touch that moves on.
    /// </summary>
    public class Dialog
    {
        public int m_epId;
        public object m_param;
        public EpisodeType m_type;
        public Void_Void m_endCB;
        public bool m_playing;

        private List<DictEpisodeStep.Model> m_steps;
        private int m_next;
        private UIDialogPage m_page;

        public Dialog(int epId)
        {
            m_epId = epId;
            m_steps = new List<DictEpisodeStep.Model>(DictDataManager.Instance.dictEpisodeStep.GetStepsInEpisode(epId));
            m_steps.Sort((a, b) => a.orderId.CompareTo(b.orderId));
        }

        public void StartPlay()
        {
            if (m_next >= m_steps.Count)
            {
                End();
                return;
            }
            if (m_page == null)
            {
                m_playing = true;
                m_page = UIPageManager.Instance.OpenPage("Episode/UIDialogPage", string.Empty, true) as UIDialogPage;
                m_page.Episode = this;
                UIPageManager.Instance.HideOpenningPage(m_page.Name);
            }
            DictEpisodeStep.Model step = m_steps[m_next++];
            m_page.FreshData(step);
            if (step.soundId > 0)
            {
                GameAudioMgr.Inst.Play(step.soundId);
            }
            bool last = m_next == m_steps.Count;
            bool buttons = last && (m_type == EpisodeType.TASK || m_type == EpisodeType.REBORN_DOCTOR);
            if (buttons)
            {
                m_page.UpdateContent(m_type, m_param);
            }
            m_page.SetTouchEnable(!buttons);
        }

        public void JumpPlay()
        {
            m_next = m_steps.Count;
            End();
        }

        // Runs the end callback once, also for an episode without steps.
        private void End()
        {
            m_playing = false;
            if (m_page != null)
            {
                m_page.Close();
                m_page = null;
                UIPageManager.Instance.ShowOpenningPage();
            }
            Void_Void endCB = m_endCB;
            m_endCB = null;
            if (endCB != null)
            {
                endCB();
            }
        }
    }
}
