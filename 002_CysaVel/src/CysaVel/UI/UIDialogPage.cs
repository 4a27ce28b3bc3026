/*
 * Shows one dialog step at a time. FreshData takes a step model and fills the left or right name
 * and content labels by posId. It places the hero anchors from the model-equip dictionary. When
 * the model resource changes, it rebuilds the 3D model and slides it in with a TweenPosition; only
 * when that tween finishes are the text revealed and PageIsDone set. Buttons made by
 * UpdateContent, and the click handlers, pass control back to the Dialog given through Episode by
 * calling StartPlay or JumpPlay. DoOpen records the content and hero positions once, together with
 * their x-mirrored copies for the right side.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIDialogPage : UIPage
    {
        public GameObject m_root;
        public GameObject m_bg;
        public UIWidget m_TouchBtn;

        public UILabel m_content;
        public UILabel m_contentRight;

        public UIWidget m_epBtns;

        public UIWidget m_epBtns2;

        public UISprite m_nameBg;
        public UISprite m_nameBgRight;

        public UILabel m_name;

        public UILabel m_nameRight;

        public UIWidget m_hero;

        public UIWidget m_heroRight;
        /// <summary>
        /// A value of -1 means no timer. Only ids above zero are removed, in FreshData and DoClose,
        /// and the field is then reset to -1.
        /// </summary>
        protected int m_aniTimerId = -1;
        /// <summary>
        /// Set in FreshData. It is true for the first step or when resModel differs from the
        /// previous step, and it decides whether the model is rebuilt and the background fades in.
        /// </summary>
        protected bool m_updatePlayer = true;
        Dialog m_episode;

        /// <summary>
        /// Write-only. It must be set before any button click or OnCloseClick, since those call
        /// into m_episode.
        /// </summary>
        public Dialog Episode
        {
            set { m_episode = value; }
        }

        /// <summary>
        /// Captured once in DoOpen. The oposite values mirror x, so content at (120, -50, 0) gives
        /// an opposite position of (-120, -50, 0).
        /// </summary>
        protected Vector3 m_origContentPos;
        protected Vector3 m_origHeroPos;
        protected Vector3 m_opositeContentPos;
        protected Vector3 m_opositeHeroPos;
        protected bool m_origPosInited;

        protected override void DoOpen()
        {
            base.DoOpen();
            m_root.transform.localPosition = new Vector3(0, 0, 1000);

            // Stays false until the step's text is shown, either at once or at the end of the
            // move-in tween.
            PageIsDone = false;

            // Capturing only once matters because FreshData later moves m_content to the mirrored
            // position. A second capture would take that moved position as the original.
            if (!m_origPosInited)
            {
                m_origContentPos = m_content.transform.localPosition;
                m_origHeroPos = m_hero.transform.localPosition;
                m_opositeContentPos = new Vector3(-m_origContentPos.x, m_origContentPos.y,
                    m_origContentPos.z);
                m_opositeHeroPos = new Vector3(-m_origHeroPos.x, m_origHeroPos.y, m_origHeroPos.z);
                m_origPosInited = true;
            }
        }

        protected override void DoShow()
        {
            base.DoShow();
            // If m_isOutOpen is false, the page closes itself as soon as it is shown.
            if (!m_isOutOpen)
            {
                Close();
            }
        }

        /// <summary>
        /// Looks up the equip entry for resModel. Offsets default to 0 and scale to 1, and a scale
        /// of 0 from the data is also treated as 1. The left anchor gets the offset as is; the
        /// right anchor gets x negated. For example, xOffset 30, yOffset -10, scale 1.2 with posId
        /// 2 puts m_heroRight at (-30, -10, 0) with scale 1.2.
        /// </summary>
        void ModelOffset(DictEpisodeStep.Model m)
        {
            int offsetX = 0;
            int offsetY = 0;
            float scale = 1.0f;
            DictEpisodeModelEquip.Model mEquip = DictDataManager.Instance.dictEpisodeModelEquip.GetModel(m.resModel);
            if (mEquip != null)
            {
                offsetX = mEquip.xOffset;
                offsetY = mEquip.yOffset;
                scale = (float)mEquip.modelScale;
            }

            if (scale == 0)
            {
                scale = 1.0f;
            }
            // posId 1 is the left side; any other value uses the right side.
            if (m.posId == 1)
            {
                m_hero.transform.localPosition = new Vector3(offsetX, offsetY, 0);
                m_hero.transform.localScale = Vector3.one * scale;
            }
            else
            {
                m_heroRight.transform.localPosition = new Vector3(-offsetX, offsetY, 0);
                m_heroRight.transform.localScale = Vector3.one * scale;
            }
        }

        GameObject player;
        DictEpisodeStep.Model m_data;
        DictEpisodeStep.Model m_lastData;
        /// <summary>
        /// Entry point for each dialog step. It keeps the previous step in m_lastData so it can
        /// tell whether the model changed.
        /// </summary>
        public void FreshData(DictEpisodeStep.Model m)
        {
            m_lastData = m_data;
            m_data = m;
            m_updatePlayer = (m_lastData == null || m_lastData.resModel != m_data.resModel);

            // Both content labels start hidden. showContent later reveals the one for the current
            // side.
            m_content.gameObject.SetActive(false);
            m_contentRight.gameObject.SetActive(false);

            // Name labels are filled but kept hidden. They appear together with the content in
            // showContent.
            if (m.posId == 1)
            {
                m_content.text = m.content;
                m_name.text = m.name;
                m_name.gameObject.SetActive(false);
                m_nameBg.gameObject.SetActive(true);
                m_nameBgRight.gameObject.SetActive(false);
                m_content.transform.localPosition = m_origContentPos;
            }
            else
            {
                m_contentRight.text = m.content;
                m_nameRight.text = m.name;
                m_nameRight.gameObject.SetActive(false);
                m_nameBg.gameObject.SetActive(false);
                m_nameBgRight.gameObject.SetActive(true);
                m_content.transform.localPosition = m_opositeContentPos;
            }

            ModelOffset(m);

            if (m_updatePlayer)
            {
                // A pending animation timer is dropped before the model it would act on is torn
                // down.
                if (m_aniTimerId > 0)
                {
                    TimerFactory.GetInstance().Remove(m_aniTimerId);
                    m_aniTimerId = -1;
                }
                // Both anchors are cleared, so a model left on the other side by the previous step
                // is removed too.
                UITools.CleanParentChlid(m_hero.gameObject);
                UITools.CleanParentChlid(m_heroRight.gameObject);
                // An empty resModel leaves both anchors empty. It shows the text and marks the
                // page done, but returns before the background fade.
                if (m.resModel == null || m.resModel.Length == 0)
                {
                    player = null;
                    showContent();
                    PageIsDone = true;
                    return;
                }

                // The model prefab is loaded from "Models/" plus resModel, and the default
                // equipment for that model is attached.
                player = UITools.CreatObj("Models/" + m.resModel);

                DialogManager.Instance.AddDefaultEquip(m.resModel, player);

                //插到相应的挂点上去
                UITools.FixMaterialBug(player);
                UITools.SetLayer(player, "UIModel", true);
                if (m.posId == 1)
                {
                    UITools.AddChild(player, m_hero.gameObject);
                }
                else
                {
                    UITools.AddChild(player, m_heroRight.gameObject);
                }
                // A fixed scale of 450.5 on each axis. It sits on top of the anchor scale set by
                // ModelOffset.
                player.transform.localScale = new Vector3(450.5f, 450.5f, 450.5f);

                // The yaw is 180 ± 20: 160 for posId 1 and 200 otherwise.
                float angle = 0;
                if (m.posId == 1)
                {
                    angle = -20;
                }
                else
                {
                    angle = 20;
                }
                player.transform.localEulerAngles = new Vector3(0, 180 + angle, 0);
                // Showing the text and setting PageIsDone wait for the tween in PlayerMoveIn to
                // finish.
                PlayerMoveIn();
            }
            else
            {
                // Same model as before, so the text shows at once. PageIsDone is not touched in
                // this branch and keeps its earlier value.
                showContent();
                if (player != null)
                {
                    PlayHeroModelAni();
                }
            }

            // The background fades from 0 to 1 over 0.5 s. Any existing TweenAlpha is destroyed
            // first so a fresh one restarts the fade.
            if (m_updatePlayer)
            {
                TweenAlpha ta = m_bg.GetComponent<TweenAlpha>();
                if (null != ta)
                {
                    Destroy(ta);
                }
                ta = m_bg.AddComponent<TweenAlpha>();
                ta.duration = 0.5f;
                ta.from = 0;
                ta.to = 1;
                ta.PlayForward();

                // Reached only after a model was created, because the empty-resModel path returns
                // earlier. Idle starts here while the model slides in, and PlayHeroModelAni plays
                // it again when the slide ends.
                PlayDefaultIdleAni();
            }
        }

        /// <summary>
        /// Holds the latest move-in tween so its finish callback can destroy it.
        /// </summary>
        TweenPosition m_tp;
        /// <summary>
        /// Slides the model over 0.25 s from x -400 (posId 1) or +400 to x 0, with y -280 and z
        /// -300 throughout. Two finish callbacks follow: the first removes the tween; the second
        /// reveals the text, loops idle and sets PageIsDone.
        /// </summary>
        private void PlayerMoveIn()
        {
            TweenPosition tp = player.gameObject.AddComponent<TweenPosition>();
            m_tp = tp;
            tp.duration = 0.25f;
            tp.style = UITweener.Style.Once;
            if (m_data.posId == 1)
            {
                tp.from = new Vector3(-400, -280, -300);
            }
            else
            {
                tp.from = new Vector3(400, -280, -300);
            }
            tp.to = new Vector3(0, -280, -300);
            tp.PlayForward();
            tp.AddOnFinished(delegate()
            {
                Destroy(m_tp);
                m_tp = null;
            });
            tp.AddOnFinished(delegate()
            {
                //播放动作 说话
                showContent();
                PlayHeroModelAni();
                PageIsDone = true;
            });
        }

        /// <summary>
        /// Uses m_data.posId, so it reveals the side of the current step, not of the step that
        /// started an older tween.
        /// </summary>
        private void showContent()
        {
            if (m_data.posId == 1)
            {
                m_name.gameObject.SetActive(true);
                m_content.gameObject.SetActive(true);
            }
            else
            {
                m_nameRight.gameObject.SetActive(true);
                m_contentRight.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Loops "idle" on the first Animation under player, so player must be set. FreshData
        /// checks this before calling it in the same-model branch.
        /// </summary>
        public void PlayHeroModelAni()
        {
            Animation _ani = player.GetComponentInChildren<Animation>();
            String dialog_ani_name = "idle";
            _ani.wrapMode = WrapMode.Loop;
            _ani.Play(dialog_ani_name);
        }

        public void PlayDefaultIdleAni()
        {
            Animation _ani = player.GetComponentInChildren<Animation>();
            _ani.wrapMode = WrapMode.Loop;
            _ani.Play("idle");
        }

        /// <summary>
        /// Advances the episode to its next step.
        /// </summary>
        public void OnBtnClick()
        {
            m_episode.StartPlay();
        }

        public void SetTouchEnable(bool b)
        {
            m_TouchBtn.gameObject.SetActive(b);
        }

        /// <summary>
        /// TASK adds one button to m_epBtns, which accepts or delivers the task depending on
        /// isAccept. REBORN_DOCTOR adds a reborn button to m_epBtns2 and a leave button to
        /// m_epBtns. Every button calls m_episode.StartPlay after its own action.
        /// </summary>
        public void UpdateContent(EpisodeType type, object obj)
        {
            if (type == EpisodeType.TASK)
            {
                // For TASK, obj is expected to be a DialogManager.ParamTask, because param is used
                // without a null check.
                DialogManager.ParamTask param = obj as DialogManager.ParamTask;
                GameObject go = UITools.CreatObj("UI/Pages/Episode/EpisodeBtn");
                EpisodeBtn itemScr = go.GetComponent<EpisodeBtn>();
                if (param.isAccept)
                {
                    itemScr.m_txt = LanguageManager.Instance.GetText("CommonLangue", "UIDialogPage1");
                    itemScr.m_clickCB = delegate()
                    {
                        GameAudioMgr.Inst.Play("acceptTask");
                        TaskManager.Instance().AcceptTask(param.taskId);
                        m_episode.StartPlay();
                    };
                }
                else
                {
                    itemScr.m_txt = LanguageManager.Instance.GetText("CommonLangue", "UIDialogPage2");
                    itemScr.m_clickCB = delegate()
                    {
                        TaskManager.Instance().DeliverTask(param.taskId);
                        m_episode.StartPlay();
                    };
                }
                itemScr.Init();
                UITools.AddChildAutoDepth(go, m_epBtns);
            }
            if (type == EpisodeType.REBORN_DOCTOR)
            {
                GameObject bgo = UITools.CreatObj("UI/Pages/Episode/EpisodeBtn");
                EpisodeBtn bitemScr = bgo.GetComponent<EpisodeBtn>();

                GameObject rgo = UITools.CreatObj("UI/Pages/Episode/EpisodeBtn");
                EpisodeBtn ritemScr = rgo.GetComponent<EpisodeBtn>();

                bitemScr.m_txt = LanguageManager.Instance.GetText("battle", "reborn");
                bitemScr.m_clickCB = delegate()
                {
                    GameAudioMgr.Inst.Play("acceptTask");
                    MMOTeamDieManager.Instance.OnRebornCallBack(2, 1);
                    m_episode.StartPlay();
                };
                ritemScr.m_txt = LanguageManager.Instance.GetText("battle", "leave");
                ritemScr.m_clickCB = delegate()
                {
                    GameAudioMgr.Inst.Play("acceptTask");
                    m_episode.StartPlay();
                };
                bitemScr.Init();
                ritemScr.Init();
                UITools.AddChildAutoDepth(bgo, m_epBtns2);
                UITools.AddChildAutoDepth(rgo, m_epBtns);
            }
        }

        /// <summary>
        /// Drops a live animation timer before the base close runs.
        /// </summary>
        public override void DoClose()
        {
            if (m_aniTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_aniTimerId);
                m_aniTimerId = -1;
            }
            base.DoClose();
        }

        /// <summary>
        /// Skips the rest of the episode with JumpPlay. For TASK episodes it then accepts or
        /// delivers the task directly, except for CIRCULATION tasks, which return without either.
        /// </summary>
        public void OnCloseClick()
        {
            m_episode.JumpPlay();
#region 关屏后做特殊处理
            //如果是任务类型，关屏后直接接取或交付任务
            if (m_episode.m_type == EpisodeType.TASK)
            {
                DialogManager.ParamTask param = m_episode.m_param as DialogManager.ParamTask;

                var info = TaskManager.Instance().GetTaskInfo(param.taskId);

                if (info.type == CysaVel.PB.TaskInfo.TaskType.CIRCULATION)
                {
                    return;
                }

                if (param.isAccept)
                {
                    TaskManager.Instance().AcceptTask(param.taskId);
                }
                else
                {
                    TaskManager.Instance().DeliverTask(param.taskId);
                }
            }
#endregion

        }
    }
}
