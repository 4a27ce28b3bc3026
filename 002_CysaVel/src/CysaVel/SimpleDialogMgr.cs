/*
 * Plays a short episode as a timed series of caption lines on a pooled prefab attached to the
 * battle view. PlayDialog loads the prefab, fetches the episode's steps and starts the chain. Each
 * PlayNextStep shows one step's speaker and content, plays its sound and arms a timer that calls
 * PlayNextStep again. After the last step it unloads the prefab and runs OnPlayEnd. OnBtnClick
 * cancels the pending timer and sound to advance at once, and StopPlay ends playback early.
 * OnPlayeStart and OnPlayEnd bracket each run: they set IsPlaying, hide and re-show a dungeon
 * battle page, manage the skip page and send the dialog-end scene event.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
	public class SimpleDialogMgr
    {
        private static SimpleDialogMgr s_instance;

        public static SimpleDialogMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new SimpleDialogMgr();
                }
                return s_instance;
            }
        }

        private GameObject m_obj;
        private UILabel m_txt;
        private bool m_jump;

        private List<DictEpisodeStep.Model> m_steps;

        /// <summary>
        /// -1 means no step has been shown yet; the first PlayNextStep call moves it to 0.
        /// </summary>
        private int m_curIdx = -1;
        /// <summary>
        /// Id of the pending step timer, or -1; only ids above 0 are removed.
        /// </summary>
        private int m_timerId = -1;
        private int m_curAudioId = -1;
        private bool m_isPlaying;
        public bool IsPlaying
        {
            get { return m_isPlaying; }
        }
        

        /// <summary>
        /// With jump set, a skip page is opened whose callback stops playback. The start hooks run
        /// even when the episode has no steps, and then the dialog ends at once.
        /// </summary>
        public void PlayDialog(int dialogId, bool jump=false)
        {
            m_jump = jump;
            LoadPrefab();
            if (m_obj != null)
            {
                m_obj.SetActive(true);
            }
            m_steps = DictDataManager.Instance.dictEpisodeStep.GetStepsInEpisode(dialogId);
            m_curIdx = -1;
            // The first step is shown before OnPlayeStart hides the battle page.
            if (m_steps.Count > 0)
            {
                PlayNextStep();
            }
            OnPlayeStart();
            // StopPlay here runs the end hooks straight after the start hooks, so IsPlaying
            // returns to false and the dialog-end event is still sent.
            if (m_steps.Count == 0)
            {
                StopPlay();
            }
        }

        public void StopPlay()
        {
            // Removing the pending timer keeps its callback from advancing after playback stops.
            if (m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
            if (m_obj != null)
            {
                m_obj.SetActive(false);
            }
            UnLoadPrefab();
            OnPlayEnd();
        }

        public void PlayNextStep()
        {
            if (m_curIdx < 0)
            {
                m_curIdx = 0;
            }
            else
            {
                // Past the last step, playback finishes like StopPlay. No timer is pending at this
                // point, because the timer callback and OnBtnClick both clear it before calling
                // here.
                if (m_curIdx == m_steps.Count - 1)
                {
                    if (m_obj != null)
                    {
                        m_obj.SetActive(false);
                    }
                    UnLoadPrefab();
                    OnPlayEnd();
                    return;
                }
                m_curIdx++;
            }
            int soundId = 0;
            if (m_steps.Count > m_curIdx && m_steps[m_curIdx] != null)
            {
                // Colour tags mark the speaker in one colour and the content in white; for
                // example, name Guard and content Hi give "[f1a73d]Guard：[ffffff]Hi".
                m_txt.text = "[f1a73d]" + m_steps[m_curIdx].name + "：[ffffff]" + m_steps[m_curIdx].content;
                soundId = m_steps[m_curIdx].soundId;
            }

            if (soundId > 0)
            {
                m_curAudioId = GameAudioMgr.Inst.Play(soundId);
            }

            // lastTime is treated as seconds, with 0 falling back to 2. The timer takes
            // milliseconds, so 1.5 becomes 1500.
            float lastTime = (float)m_steps[m_curIdx].lastTime;
            if (lastTime == 0f)
            {
                lastTime = 2f;
            }
            m_timerId = TimerFactory.GetInstance().CreateAndStart((int)(lastTime * 1000),
                (a) =>
                {
                    // The id is cleared before advancing, so the next step's timer id is the one
                    // that remains stored.
                    m_timerId = -1;
                    PlayNextStep();
                }
            );
        }

        public void LoadPrefab()
        {
            m_obj = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/Pages/Episode/SimpleDialog");
            if (m_obj != null)
            {
                m_txt = m_obj.GetComponentInChildren<UILabel>();
                m_obj.transform.parent = SceneManager.Instance.m_battleView.AttentionAnchor.transform;
                m_obj.transform.localScale = Vector3.one;
                // Places the prefab 50 units above the bottom edge of the UI root; with
                // activeHeight 720, y is -360 + 50 = -310.
                m_obj.transform.localPosition = new Vector3(0, -UIManager.Instance.UIRootRef.activeHeight / 2 + 50, 0);
                // Left inactive here; PlayDialog activates it.
                m_obj.SetActive(false);
            }
        }
        public void OnBtnClick()
        {
            LogFact.Inst().LogWarning("Jump CLick！！！");
            // Skipping a line drops the pending timer and the current sound, then shows the next
            // step, or ends if this was the last one.
            if (m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
            if(m_curAudioId > 0)
            {
                AudioManager.Inst.StopSound(m_curAudioId);
            }
            PlayNextStep();
        }

        public void UnLoadPrefab()
        {
            if (m_obj != null)
            {
                // Returns the prefab to the pool and clears both references, so LoadPrefab must
                // run again before another step can set text.
                GameObjectPoolManager.Instance.Unspawn(m_obj);
                m_obj = null;
                m_txt = null;
            }
        }

        private void OnPlayeStart()
        {
            m_isPlaying = true;
            HideUI();
            // The skip page's callback calls StopPlay, which ends the whole episode, not just one
            // line.
            if (m_jump)
            {
                (UIPageManager.Instance.OpenPage("UISkipPage", string.Empty, true) as UISkipPage).SetSkipCallback(
                      () => {
		                    StopPlay();
	                        } );
            }
        }

        private void OnPlayEnd()
        {
            // The skip page is closed only if it is still the current page.
            if(m_jump)
            {
                UISkipPage page = UIPageManager.Instance.CurPage as UISkipPage;
                if (page != null)
                {
                    page.Close();
                }
            }
            if (m_curAudioId > 0)
            {
                AudioManager.Inst.StopSound(m_curAudioId);
            }
            m_isPlaying = false;
            ReShowUI();
            SceneEventManager.SendEvent(new SceneEvent(SceneEvent.Type.SEvt_LS_DialogEnd));
        }

        private UIPage m_curUIPage;
        private void HideUI()
        {
            UIPage page = UIPageManager.Instance.CurPage;
            // Only a UIBattlePage during a Fuben battle is hidden and remembered; ReShowUI shows
            // it again and forgets it.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben && (page as UIBattlePage) != null)
            {
                page.Hide();
                m_curUIPage = page;
            }
        }

        private void ReShowUI()
        {
            if (m_curUIPage != null)
            {
                m_curUIPage.Show();
                m_curUIPage = null;
            }
        }
    }
}
