/*
 * Builds and runs a sideways-scrolling chapter picker for the dungeon page. UIFubenChapterPage
 * reads its open options and fills a UIGrid with one UIFubenChapterCell per chapter, with a blank
 * cell at each end. It centres the chosen chapter and drops every cell in with tweens. During a
 * drag or auto-scroll, Update rescales the centred cell and its neighbours and moves
 * m_ChapterOrderId each time a full cell width is crossed. On release it snaps to the nearest
 * chapter and moves the open animation to it. A cell click scrolls to its chapter, then opens the
 * copy page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 章节cell.
    /// </summary>
    public class UIFubenChapterCell : MonoBehaviour
    {
        /// <summary>
        /// The cells below are filled from the chapter model in Init; the GameObjects are switched
        /// on and off and tweened by the open and close animations.
        /// </summary>
        public UILabel m_ChapteridLb;  //章节id标签
        public UITextureWrap m_ChapterNameTx;   //章节名称
        public UITextureWrap m_ChapterDecsTx;   //章节背景
        public UISprite m_ChapterReelSp;    //章节卷轴sp

        public GameObject m_ChapterShow;    //章节内显示
        public GameObject m_Decs;   //章节内显示
        public GameObject m_EmptyNeed;    //章节内显示

        public GameObject m_Line;   //章节线
        public GameObject m_LineEffect; //章节线特效
        public GameObject m_PosAni; //章节移动动画位置
        public UIRedTip m_redTip;

        /// <summary>
        /// Shown whenever any of the chapter's boxes is still UNGET; while shown, m_pass is left as
        /// it is.
        /// </summary>
        public GameObject m_GetRewardPoint; //显示领取宝箱红点

        public GameObject m_pass;//显示通过
        /// <summary>
        /// One-based order of the chapter, copied from m_Chapter in Init; the page compares it with
        /// its own m_ChapterOrderId and indexes its cell list with it minus one.
        /// </summary>
        public int chapterOrderId;   //章节顺序id
        public FubenChapter m_Chapter;

        /// <summary>
        /// Set by OpenChapterAni and cleared by CloseChapterAni, so a close that arrives during
        /// Go's 0.4 second wait stops the delayed open tweens from starting.
        /// </summary>
        bool m_IsCanOpen;
        /// <summary>
        /// Length in seconds of every open and close tween on this cell.
        /// </summary>
        float dur = 0.4f;
        /// <summary>
        /// 数据初始化
        /// </summary>
        public void Init(FubenChapter c)
        {
            // Store the chapter first: RrefreshGetReward, called at the end, reads its boxes and
            // copies.
            m_Chapter = c;
            chapterOrderId = m_Chapter.GetOrder();
            // 显示章节信息
            m_ChapteridLb.text = c.GetOrder().ToString();
            // 章节卷轴
            this.m_ChapterReelSp.spriteName = UICommon.GetFubenChapterReel(c.Model.reelId);
            // 章节名称
            this.m_ChapterNameTx.ResourcePath = UICommon.GetFubenChapterName(c.Model.nameId);
            // 章节背景
            m_ChapterDecsTx.m_isMakePixelPerfect = false;
            // The path is derived from the chapter model's ids via UICommon; the background is not
            // made pixel perfect.
            this.m_ChapterDecsTx.ResourcePath = UICommon.GetFubenChapterBg(c.Model.backgroundId);
            //初始宝箱状态
            m_Line.gameObject.SetActive(true);
            // Each cell starts with its line and line effect showing and its red tip hidden; the
            // open animation later hides the line.
            m_LineEffect.gameObject.SetActive(true);
            m_redTip.gameObject.SetActive(false);
            // Sets the initial reward marker and pass marker.
            RrefreshGetReward();

        }
        //刷新宝箱领取信息
        public void RrefreshGetReward()
        {
            // The reward marker goes on if IsCanGetReward finds any UNGET box.
            m_GetRewardPoint.gameObject.SetActive(IsCanGetReward());
            // Starts true, so a chapter with no copies counts as passed.
            bool a = true;
            // Only when no reward is waiting does the pass marker get set, to true only if every
            // copy has 3 or more stars; e.g. star counts 3, 3, 2 stop at the third copy and hide
            // it.
            if (!m_GetRewardPoint.activeSelf)
            {
                foreach (var i in m_Chapter.FubenCopys)
                {
                    if (i.StarNum < 3)
                    {
                        a = false;
                        break;
                    }
                }
                m_pass.gameObject.SetActive(a);
            }
        }

        /// <summary>
        /// Returns true at the first box in UNGET state; with no boxes, or none UNGET, the loop
        /// ends and ret stays false.
        /// </summary>
        bool IsCanGetReward()
        {
            bool ret = false;
            foreach (var i in m_Chapter.FubenChapterBoxs)
            {
                if (i.State == FubenChapterBox.StateEnum.UNGET)
                {
                    return true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Clears the effect parent before adding the new effect, so opening the same cell again
        /// leaves one effect, not a pile.
        /// </summary>
        void OpenEffect()
        {
            UITools.CleanParentChlid(m_LineEffect.gameObject);
            GameObject OpenEffect = UITools.CreatEffect("juanhzou_line_tj", 0.8f);
            UITools.AddChildSafe(OpenEffect, m_LineEffect);
        }


        // 打开章节动画
        public void OpenChapterAni()
        {
            // The static line is hidden while the effect plays; CloseChapterAni turns it back on.
            m_Line.gameObject.SetActive(false);
            OpenEffect();

            this.m_IsCanOpen = true;
            // Started by name so the delayed open tweens run through Go after its wait.
            StartCoroutine("Go");
        }

        IEnumerator Go()
        {
            // Waits 0.4 seconds, then starts the tweens only if no CloseChapterAni has cleared
            // m_IsCanOpen in the meantime.
            yield return new WaitForSeconds(0.4f);
            if (m_IsCanOpen)
            {
                GOOpenAni();
            }
        }

        /// <summary>
        /// Any old tween of the same type is destroyed and a fresh one added each time, so the from
        /// values are read from the current position and not from an earlier run.
        /// </summary>
        void GOOpenAni()
        {
            //移动
            TweenPosition t = this.m_PosAni.GetComponent<TweenPosition>();
            if (t != null)
            {
                Destroy(t);
                t = null;
            }
            t = this.m_PosAni.AddComponent<TweenPosition>();
            t.method = UITweener.Method.EaseOut;
            t.from = this.m_PosAni.transform.localPosition;
            // Slides the animated part to x = -100, keeping its y and z.
            t.to = new Vector3(-100, this.m_PosAni.transform.localPosition.y, this.m_PosAni.transform.localPosition.z);
            t.duration = dur;
            t.PlayForward();
            // The inner content is turned on here, before the fade; Stop turns it off after the
            // close animation.
            this.m_ChapterShow.gameObject.SetActive(true);

            //淡入
            TweenAlpha alpha = this.m_Decs.gameObject.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                Destroy(alpha);
                alpha = null;
            }
            alpha = this.m_Decs.AddComponent<TweenAlpha>();
            alpha.from = 0;
            alpha.to = 1;
            alpha.duration = dur;
            alpha.method = UITweener.Method.EaseOut;
            alpha.PlayForward();

            TweenPosition posi = this.m_Decs.GetComponent<TweenPosition>();
            if (posi != null)
            {
                Destroy(posi);
                posi = null;
            }
            posi = this.m_Decs.AddComponent<TweenPosition>();
            posi.from = m_Decs.transform.localPosition;
            // The description fades from alpha 0 to 1 while sliding to x = 180 over the same 0.4
            // seconds.
            posi.to = new Vector3(180, m_Decs.transform.localPosition.y, m_Decs.transform.localPosition.z);
            posi.duration = dur;
            posi.method = UITweener.Method.EaseOut;
            posi.PlayForward();
        }

        // 关闭章节动画
        public void CloseChapterAni()
        {
            if (m_Line != null)
            {
                m_Line.SetActive(true);
            }
            // Clearing the flag cancels a still-pending Go from an earlier OpenChapterAni.
            this.m_IsCanOpen = false;
            //移动
            TweenPosition t = this.m_PosAni.GetComponent<TweenPosition>();
            if (t != null)
            {
                Destroy(t);
                t = null;
            }
            t = this.m_PosAni.AddComponent<TweenPosition>();
            t.from = this.m_PosAni.transform.localPosition;
            // Mirrors GOOpenAni: the animated part returns to x = 0, the description fades 1 to 0
            // and moves to x = 45.
            t.to = new Vector3(0, this.m_PosAni.transform.localPosition.y, this.m_PosAni.transform.localPosition.z);
            t.duration = dur;
            t.method = UITweener.Method.EaseOut;
            t.PlayForward();
            //淡出
            TweenAlpha alpha = this.m_Decs.gameObject.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                Destroy(alpha);
                alpha = null;
            }
            alpha = this.m_Decs.AddComponent<TweenAlpha>();
            alpha.from = 1;
            alpha.to = 0;
            alpha.duration = dur;
            alpha.method = UITweener.Method.EaseOut;
            alpha.PlayForward();

            TweenPosition posi = this.m_Decs.GetComponent<TweenPosition>();
            if (posi != null)
            {
                Destroy(posi);
                posi = null;
            }
            posi = this.m_Decs.AddComponent<TweenPosition>();
            posi.from = m_Decs.transform.localPosition;
            posi.to = new Vector3(45, m_Decs.transform.localPosition.y, m_Decs.transform.localPosition.z);
            posi.duration = dur;
            posi.method = UITweener.Method.EaseOut;
            posi.PlayForward();
            // Only when the description slide ends is the inner content hidden, so it stays
            // visible while fading.
            posi.AddOnFinished(Stop);
        }

        /// <summary>
        /// Finish callback of the close slide; hides the chapter's inner content.
        /// </summary>
        void Stop()
        {
            m_ChapterShow.gameObject.SetActive(false);
        }

        // 通过点击章节打开章节关卡页面
        public void OpenCopyPage()
        {
            // Passes the chapter Id, not its order; the page looks up the order through
            // FubenChapter.GetModel and scrolls there before opening the copy page.
            var page = UIPageManager.Instance.GetPage("Fuben/UIFubenChapterPage") as UIFubenChapterPage;
            page.OnAutoMoveChapter(m_Chapter.Id);
        }
        /// <summary>
        /// 章节cell托拽移动.
        /// </summary>
        public void OnCellDragMove()
        {
        }

        /// <summary>
        /// 章节cell托拽滚动结束.
        /// </summary>
        public void OnCellDragEnd()
        {
        }

    }
    /// <summary>
    /// 章节页.
    /// </summary>
    public class UIFubenChapterPage : UIPage
    {
        /// <summary>
        /// The int values match the tab indices given to OnToggleChange and the stored chapterType
        /// option.
        /// </summary>
        public enum ChapterType
        {
            NORMAL,
            ELITE,
            TEAM
        }

        public UITexture m_NorBg;
        public UITexture m_EliteBg;
        public UIGrid m_Grid;
        public UIScrollView m_Scrol;
        public UIRedTip m_teamCopyTip;
        public UIRedTip m_normalCopyTip;
        public UIRedTip m_eliteCopyTip;
        public UITab m_tab;
        public GameObject m_lock;   //限制点击屏蔽.

        public ChapterType m_ShowType; //显示类型 普通本本 

        /// <summary>
        /// One-based order of the chapter centred in the scroll view; m_ChapterCells is indexed by
        /// this value minus one.
        /// </summary>
        private int m_ChapterOrderId;
        /// <summary>
        /// Holds only the real chapter cells, not the two blank end cells, so list index plus one
        /// equals a cell's order.
        /// </summary>
        private List<UIFubenChapterCell> m_ChapterCells;   // 章节cell集合
        /// <summary>
        /// A value of -1 means no chapter was passed in the open options, so the manager's current
        /// target chapter is centred.
        /// </summary>
        private int norChapterid = -1;
        private int eltChapterid = -1;
        private UIFubenChapterCell m_CurChapterCell;
        /// <summary>
        /// Seconds for the drop-in and auto-scroll tweens; StopAuto's first 0.2 second wait matches
        /// it.
        /// </summary>
        private float dur = 0.2f;
        public GameObject widget;
        /// <summary>
        /// Panel clip offset x at which the chapter m_ChapterOrderId is centred; drag offsets are
        /// measured from it.
        /// </summary>
        private float m_CurScrol_X;
        private bool m_isDrag;
        /// <summary>
        /// True while OnAutoMoveChapter's scroll tween runs; Update then copies the tweened
        /// position into the clip offset.
        /// </summary>
        private bool isAuto;
        /// <summary>
        /// Chapter Id (not order) that OpenCopy opens once an auto-scroll finishes.
        /// </summary>
        private int m_AutoChapterId;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Cleared at open and on each normal or elite tab switch; set true 0.8 seconds after
            // the centred cell's drop-in ends.
            PageIsDone = false;
            norChapterid = -1;
            eltChapterid = -1;
            this.m_ShowType = ChapterType.NORMAL;
            // 确定打开模式
            if (m_options.ContainsKey("chapterType"))
            {
                // The option strings are parsed with int.Parse, so a non-numeric value throws
                // here.
                this.m_ShowType = (ChapterType)int.Parse(m_options["chapterType"]);
            }
            //确定打开章节
            if (m_options.ContainsKey("norchapterOrderid"))
            {
                norChapterid = int.Parse(m_options["norchapterOrderid"]);
            }
            if (m_options.ContainsKey("eltchapterOrderid"))
            {
                eltChapterid = int.Parse(m_options["eltchapterOrderid"]);
            }
            CreatTop();
            // Top bars are created before Init; Init builds the chapters through the tab callback.
            Init();
            // Starts with clicks allowed; OnAutoMoveChapter turns the lock on during auto-scrolls.
            m_lock.gameObject.SetActive(false);
        }

        private void Init()
        {
            m_isDrag = false;
            // The drag handlers are added with +=, once for each call of Init from DoOpen.
            m_Scrol.onDragStarted += OnDragStar;
            m_Scrol.onDragFinished += OnDragEnd;
            SetToggle();
            m_teamCopyTip.Init(TipRedShowType.TeamCopy);
            m_normalCopyTip.Init(TipRedShowType.NormalCopy);
            m_eliteCopyTip.Init(TipRedShowType.EliteCopy);
        }

        private void CreatTop()
        {
            var topBar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar t = topBar.GetComponent<PageTopBar>();
            t.Init("fuben_img_01", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(topBar, widget);
            t.SetAnchorByParent();
            var topBar2 = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            topBar2.GetComponent<TopBar>().Init
                (new List<TopBar.TopType>() { TopBar.TopType.Power,TopBar.TopType.MONEY,TopBar.TopType.RUBY }, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topBar2, t.m_topbarRoot);
        }

        private void SetToggle()
        {
            // Hands the current type as the starting tab and OnToggleChange as the callback.
            m_tab.Init((int)m_ShowType, OnToggleChange);
        }

        /// <summary>
        /// Returns true when the tab may switch; elite and team tabs return false while their
        /// module is locked, so nothing is rebuilt.
        /// </summary>
        public bool OnToggleChange(int index)
        {
            switch ((ChapterType)index)
            {
                case ChapterType.NORMAL:
                    PageIsDone = false;
                    this.m_ShowType = (ChapterType)index;
                    OpenNormalChapter();
                    // Stores the tab in the page options so the same tab is chosen next time.
                    SetOptionValue("chapterType", ((int)m_ShowType).ToString());
                    return true;
                case ChapterType.ELITE:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Elite_Copy))
                    {
                        PageIsDone = false;
                        this.m_ShowType = (ChapterType)index;
                        OpenEliteChapter();
                        SetOptionValue("chapterType", ((int)m_ShowType).ToString());
                        return true;
                    }
                    return false;
                case ChapterType.TEAM:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Team_Copy))
                    {
                        // Unlike the other tabs, team leaves PageIsDone unchanged and does not
                        // rebuild the grid; it opens the copy page on a timer.
                        this.m_ShowType = (ChapterType)index;
                        OpenTeamChapter();
                        SetOptionValue("chapterType", ((int)m_ShowType).ToString());
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 打开普通章节.
        /// </summary>
        private void OpenNormalChapter()
        {
            m_NorBg.gameObject.SetActive(true);
            m_EliteBg.gameObject.SetActive(false);
            // If no order came from the options, the centre is the order of the manager's current
            // normal target chapter.
            if (norChapterid == -1)
                m_ChapterOrderId = FubenChapter.GetModel(FubenManager.Instance.GetCurTargetChapterId(FubenChapterEnum.NORMAL)).orderId;
            else
                m_ChapterOrderId = norChapterid;
            List<FubenChapter> temp = FubenManager.Instance.GetShowChapters(FubenChapterEnum.NORMAL);
            CreatChapter(temp);
        }
        /// <summary>
        /// 打开精英本章节.
        /// </summary>
        private void OpenEliteChapter()
        {
            m_NorBg.gameObject.SetActive(false);
            m_EliteBg.gameObject.SetActive(true);
            // Same rule as the normal tab, using the elite option and the elite target chapter.
            if (eltChapterid == -1)
                m_ChapterOrderId = FubenChapter.GetModel(FubenManager.Instance.GetCurTargetChapterId(FubenChapterEnum.ELITER)).orderId;
            else
                m_ChapterOrderId = eltChapterid;
            List<FubenChapter> temp = FubenManager.Instance.GetShowChapters(FubenChapterEnum.ELITER);
            CreatChapter(temp);
        }
        /// <summary>
        /// 打开组队副本.
        /// </summary>
        private void OpenTeamChapter()
        {
            // The callback opens the copy page for the first team chapter shown, or chapter id 0
            // when the list is empty.
            TimerFactory.GetInstance().CreateAndStart(100, (string str) =>
            {
                int chapterId = 0;
                List<FubenChapter> temp = FubenManager.Instance.GetShowChapters(FubenChapterEnum.TEAM);
                if (temp.Count > 0)
                {
                    chapterId = temp[0].Id;
                }
                UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyPage", "chapterid=" + chapterId, true);
            }, false, false, true);
        }

        /// <summary>
        /// After a 0.2 second wait, rebuilds the grid for the normal or elite tab; any other type
        /// does nothing.
        /// </summary>
        IEnumerator OpenShow()
        {
            yield return new WaitForSeconds(0.2f);
            switch (m_ShowType)
            {
                case ChapterType.NORMAL:
                    OpenNormalChapter();

                    break;
                case ChapterType.ELITE:
                    OpenEliteChapter();

                    break;
            }
        }

        // 初始化章节
        private void CreatChapter(List<FubenChapter> c)
        {
            //清除
            UITools.CleanParentChlid(this.m_Grid.gameObject);
            // A new list each time, so cells of the previous tab are no longer scaled or indexed.
            this.m_ChapterCells = new List<UIFubenChapterCell>();
            //首位添加
            var emptyGoFirst = UITools.CreatObj("UI/Pages/Fuben/UIFubenChapterCell");
            UIFubenChapterCell firstCell = emptyGoFirst.GetComponent<UIFubenChapterCell>();
            // The first blank cell hides its content via m_EmptyNeed and is not added to
            // m_ChapterCells.
            firstCell.m_EmptyNeed.gameObject.SetActive(false);
            UITools.AddChild(emptyGoFirst.gameObject, this.m_Grid.gameObject);
            emptyGoFirst.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            // 添加章节
            for (int i = 0; i < c.Count; i++)
            {
                GameObject chapter = UITools.CreatObj("UI/Pages/Fuben/UIFubenChapterCell");
                UIFubenChapterCell preCell = chapter.GetComponent<UIFubenChapterCell>();
                preCell.Init(c[i]); // 数据初始化
                UITools.AddChild(chapter.gameObject, this.m_Grid.gameObject);
                m_ChapterCells.Add(preCell);
                // Only the cell whose order equals m_ChapterOrderId gets full scale; the others
                // start at 0.8.
                if (m_ChapterOrderId == preCell.chapterOrderId)
                {
                    chapter.gameObject.transform.localScale = Vector3.one;
                }
                else
                {
                    chapter.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                }
                // Naming each cell by chapter Id sets its GameObject name in the hierarchy.
                chapter.name = preCell.m_Chapter.Id.ToString();
            }
            //增加一个空格以做空间延伸.
            var emptyGo = UITools.CreatObj("UI/Pages/Fuben/UIFubenChapterCell");
            UIFubenChapterCell cell = emptyGo.GetComponent<UIFubenChapterCell>();
            cell.m_EmptyNeed.gameObject.SetActive(false);
            UITools.AddChild(emptyGo.gameObject, this.m_Grid.gameObject);
            emptyGo.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

            m_Grid.enabled = true;
            this.m_Grid.Reposition();
            // Positions the scroll view on the target chapter before the drop-in tweens start.
            AimAtScrolPos(m_ChapterOrderId);
            StartCoroutine("StarAni");
        }

        IEnumerator StarAni()
        {
            // Waits one frame before reading each cell's position for its tween.
            yield return 0;
            foreach (var i in m_ChapterCells)
            {
                if (i.chapterOrderId == m_ChapterOrderId)
                {
                    StarChapterDownAni(i, true);
                }
                else
                {
                    StarChapterDownAni(i);
                }
            }
        }

        /// <summary>
        /// Drops a cell to y = -665 from its current position, keeping x and z.
        /// </summary>
        private void StarChapterDownAni(UIFubenChapterCell c, bool isCur = false)
        {
            TweenPosition t = c.gameObject.AddComponent<TweenPosition>();
            t.from = c.transform.localPosition;
            t.to = new Vector3(c.transform.localPosition.x, -665, c.transform.localPosition.z);
            t.method = UITweener.Method.EaseOut;
            t.duration = dur;
            if (isCur)
            {
                this.m_CurChapterCell = c;
                // The centred cell starts after 0.1 seconds and the others after 0.3; only its
                // finish opens the chapter and starts the guide timer.
                t.delay = 0.1f;
                t.AddOnFinished(c.OpenChapterAni);
                t.AddOnFinished(CurChapterCellStopAni);
            }
            else
            {
                t.delay = 0.3f;
            }
            t.PlayForward();
        }

        //执行引导打开开启
        private void CurChapterCellStopAni()
        {
            StartCoroutine(SetGuideConditionPageIsDone());
        }

        IEnumerator SetGuideConditionPageIsDone()
        {
            yield return new WaitForSeconds(0.8f);
            PageIsDone = true;
        }

        //滚动居中
        private void AimAtScrolPos(int chapterOrder)
        {
            //变界面位置
            float width = (chapterOrder - 1) * m_Grid.cellWidth;
            m_Scrol.transform.localPosition = new Vector3(-width, m_Scrol.transform.localPosition.y, m_Scrol.transform.localPosition.z);
            UIPanel panel1 = m_Scrol.GetComponent<UIPanel>();
            panel1.clipOffset = new Vector2(width, panel1.clipOffset.y);
            // This clip offset becomes the zero point for OnDragMove's offset.
            m_CurScrol_X = panel1.clipOffset.x;
        }

        private void Update()
        {
            if (m_isDrag)
            {
                // A drag always stops an auto-scroll.
                isAuto = false;
                OnDragMove();
            }
            if (isAuto)
            {
                // The tween moves only the transform, so the clip offset is kept as the negative
                // of the panel's x, the same pairing AimAtScrolPos sets.
                m_Scrol.GetComponent<UIPanel>().clipOffset = new Vector2(-m_Scrol.transform.localPosition.x, m_Scrol.GetComponent<UIPanel>().clipOffset.y);
                OnDragMove();
            }
        }

        //托拽规则 
        private void OnDragMove()
        {
            float off = m_Scrol.GetComponent<UIPanel>().clipOffset.x - m_CurScrol_X;
            float per = Mathf.Abs(off) / m_Grid.cellWidth;
            float current = Mathf.Lerp(1.0f, 0.8f, per);
            if (m_ChapterCells.Count <= 0)
            {
                return;
            }
            UIFubenChapterCell preCell;
            UIFubenChapterCell nextCell;
            // m_ChapterOrderId - 1 is the centred cell's index, so m_ChapterOrderId is the next
            // cell and minus 2 the previous one.
            preCell = m_ChapterCells[m_ChapterOrderId - 1];
            preCell.transform.localScale = new Vector3(current, current, current);
            float sevff = Mathf.Lerp(0, 0.2f, per);
            // Positive offset: the next cell grows from 0.8, the one after from 0.6, and the cells
            // before shrink by the same sevff; each index is checked against the list bounds
            // first.
            if (off > 0)
            {
                //当前章节
                if (m_ChapterOrderId >= m_ChapterCells.Count)
                {

                }
                else
                {
                    nextCell = m_ChapterCells[m_ChapterOrderId];
                    nextCell.transform.localScale = new Vector3(0.8f + sevff, 0.8f + sevff, 0.8f + sevff);
                }
                //下一个章节cell大小变化
                if (m_ChapterOrderId >= m_ChapterCells.Count - 1)
                {

                }
                else
                {
                    nextCell = m_ChapterCells[m_ChapterOrderId + 1];
                    nextCell.transform.localScale = new Vector3(0.6f + sevff, 0.6f + sevff, 0.6f + sevff);
                }
                if (m_ChapterOrderId - 2 < 0)
                {

                }
                else
                {
                    preCell = m_ChapterCells[m_ChapterOrderId - 2];
                    preCell.transform.localScale = new Vector3(0.8f - sevff, 0.8f - sevff, 0.8f - sevff);
                }
                if (m_ChapterOrderId - 3 < 0)
                {

                }
                else
                {
                    nextCell = m_ChapterCells[m_ChapterOrderId - 3];
                    nextCell.transform.localScale = new Vector3(0.6f - sevff, 0.6f - sevff, 0.6f - sevff);
                }
            }
            // Negative offset reverses the signs: the cells after shrink and the cells before
            // grow.
            if (off < 0)
            {
                //当前章节
                if (m_ChapterOrderId >= m_ChapterCells.Count)
                {

                }
                else
                {
                    nextCell = m_ChapterCells[m_ChapterOrderId];
                    nextCell.transform.localScale = new Vector3(0.8f - sevff, 0.8f - sevff, 0.8f - sevff);
                }
                //下一个章节cell大小变化
                if (m_ChapterOrderId >= m_ChapterCells.Count - 1)
                {

                }
                else
                {
                    nextCell = m_ChapterCells[m_ChapterOrderId + 1];
                    nextCell.transform.localScale = new Vector3(0.6f - sevff, 0.6f - sevff, 0.6f - sevff);
                }
                if (m_ChapterOrderId - 2 < 0)
                {

                }
                else
                {
                    preCell = m_ChapterCells[m_ChapterOrderId - 2];
                    preCell.transform.localScale = new Vector3(0.8f + sevff, 0.8f + sevff, 0.8f + sevff);
                }
                if (m_ChapterOrderId - 3 < 0)
                {

                }
                else
                {
                    nextCell = m_ChapterCells[m_ChapterOrderId - 3];
                    nextCell.transform.localScale = new Vector3(0.6f + sevff, 0.6f + sevff, 0.6f + sevff);
                }
            }
            //true指向下一章节  false指向上一章节
            if (per >= 1)
            {
                if (off > 0)
                {
                    m_ChapterOrderId++;
                    m_CurScrol_X = m_CurScrol_X + m_Grid.cellWidth;
                }
                else
                {
                    m_ChapterOrderId--;
                    m_CurScrol_X = m_CurScrol_X - m_Grid.cellWidth;
                }
            }
        }

        private void OnDragStar()
        {
            // With only one chapter, dragging does not start the per-frame scaling.
            if (m_ChapterCells.Count == 1)
            {
                return;
            }
            m_isDrag = true;
        }

        private void OnDragEnd()
        {
            OnDragEndTodo();
        }

        /// <summary>
        /// 移动章节控制.
        /// </summary>
        /// <param name="auto">拖拽移动.</param>
        private void OnDragEndTodo(bool auto = true)
        {
            if (m_Scrol == null || m_ChapterCells == null)
            {
                return;
            }
            if (m_ChapterCells.Count == 1)
            {
                return;
            }
            m_isDrag = false;
            // The centred chapter is taken from the clip offset: divide by 330, round, add one.
            // E.g. an offset of 700 gives 2.12, rounded to 2, so order 3.
            m_ChapterOrderId = Mathf.RoundToInt(m_Scrol.GetComponent<UIPanel>().clipOffset.x / 330f) + 1;
            // Resets the neighbours to 0.8: for order 1 only the next cell (index 1); otherwise
            // the previous cell (index order - 2) and, if it exists, the next (index order).
            if (m_ChapterOrderId - 2 < 0)
            {
                m_ChapterCells[m_ChapterOrderId].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                m_ChapterCells[m_ChapterOrderId - 2].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                if (m_ChapterOrderId >= m_ChapterCells.Count)
                {

                }
                else
                {
                    m_ChapterCells[m_ChapterOrderId].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                }
            }
            // Same chapter: restore full scale and snap exactly. New chapter: close the old cell's
            // animation, make the new cell current, snap to it and open it.
            if (m_ChapterOrderId == m_CurChapterCell.chapterOrderId)
            {
                m_CurChapterCell.transform.localScale = Vector3.one;
                AimAtScrolPos(m_ChapterOrderId);
            }
            else if (m_ChapterOrderId != m_CurChapterCell.chapterOrderId)
            {
                m_CurChapterCell.CloseChapterAni();
                m_CurChapterCell = m_ChapterCells[m_ChapterOrderId - 1];
                m_CurChapterCell.transform.localScale = Vector3.one;
                AimAtScrolPos(m_ChapterOrderId);
                m_ChapterOrderId = m_CurChapterCell.chapterOrderId;
                m_CurChapterCell.OpenChapterAni();
            }
        }

        /// <summary>
        /// Called by a cell click with a chapter Id. m_lock blocks further clicks until the copy is
        /// opened or the auto-scroll ends.
        /// </summary>
        public void OnAutoMoveChapter(int chapterId)
        {
            m_lock.gameObject.SetActive(true);
            m_AutoChapterId = chapterId;
            GameAudioMgr.Inst.Play("copy_reel");
            // If the clicked chapter is already centred, its order is saved under the tab's option
            // key and the copy opens at once.
            if (m_ChapterOrderId == FubenChapter.GetModel(m_AutoChapterId).orderId)
            {
                if (m_ShowType == ChapterType.ELITE)
                {
                    SetOptionValue("eltchapterOrderid", m_ChapterOrderId.ToString());
                }
                if (m_ShowType == ChapterType.NORMAL)
                {
                    SetOptionValue("norchapterOrderid", m_ChapterOrderId.ToString());
                }

                OpenCopy(m_AutoChapterId);
                m_lock.gameObject.SetActive(false);

            }
            else
            {
                //变界面位置
                UIPanel p = m_Scrol.GetComponent<UIPanel>();
                var t = m_Scrol.gameObject.AddComponent<TweenPosition>();
                t.from = p.transform.localPosition;
                // Otherwise the panel tweens to -(order - 1) * cellWidth, and Update keeps the
                // clip offset in step while isAuto is true.
                float width = (FubenChapter.GetModel(m_AutoChapterId).orderId - 1) * m_Grid.cellWidth;
                t.to = new Vector3(-width, m_Scrol.transform.localPosition.y, m_Scrol.transform.localPosition.z);
                t.duration = dur;
                t.method = UITweener.Method.EaseOut;
                t.PlayForward();
                isAuto = true;
                StartCoroutine("StopAuto");
            }
        }

        /// <summary>
        /// Chooses between opening the copy page and showing a "chapter not open" popup, driven by
        /// a config pair of orders: index 0 for normal, index 1 for elite.
        /// </summary>
        private void OpenCopy(int chapterid)
        {
            int orderid = FubenChapter.GetModel(chapterid).orderId;
            bool isLock = true;
            var c = ConfigManager.Instance.DictConfigValueToArrayString(DictCommonConfigEnum.FubenChapterlockOrderid);
            if (c.Length >= 2)
            {
                // isLock becomes false only when the chapter's order equals the configured value
                // for the current tab; then the popup is shown instead of the page.
                if (m_ShowType == ChapterType.NORMAL && FubenChapter.GetModel(chapterid).orderId == int.Parse(c[0]))
                {
                    isLock = false;
                }
                if (m_ShowType == ChapterType.ELITE && FubenChapter.GetModel(chapterid).orderId == int.Parse(c[1]))
                {
                    isLock = false;
                }
            }
            else
            {
                // With fewer than two config entries an error is logged and isLock stays true, so
                // the copy page is still opened.
                LogFact.Inst().LogError("策划 填错副本不开启  ConfigManager DictCommonConfigEnum.FubenChapterlockOrderid ");
            }

            if (isLock)
            {
                UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyPage", "chapterid=" + chapterid, true
                   );
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "notopenchapter"));

            }
        }

        /// <summary>
        /// After the 0.2 second scroll tween, snaps through OnDragEndTodo, waits dur + 0.6 = 0.8
        /// seconds for the cell animations, then unlocks, saves the order under the tab's option
        /// key and opens the copy.
        /// </summary>
        IEnumerator StopAuto()
        {
            yield return new WaitForSeconds(0.2f);
            isAuto = false;
            OnDragEndTodo(false);
            yield return new WaitForSeconds(dur + 0.6f);
            m_lock.gameObject.SetActive(false);
            if (m_ShowType == ChapterType.NORMAL)
            {
                SetOptionValue("norchapterOrderid", m_ChapterOrderId.ToString());
            }
            if (m_ShowType == ChapterType.ELITE)
            {
                SetOptionValue("eltchapterOrderid", m_ChapterOrderId.ToString());
            }
            //进入副本 跳转防止抢不过时间 导致强退
            OpenCopy(m_AutoChapterId);
        }

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
            // Covering this page with another page releases the click lock.
            m_lock.SetActive(false);
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // When the copy page closes, each cell re-checks its reward and pass markers, as stars
            // or boxes may have changed there.
            if (coverPage.Name == "Fuben/UIFubenCopyPage" && m_ChapterCells != null)
            {
                foreach (var t in m_ChapterCells)
                {
                    t.RrefreshGetReward();
                }
            }
        }
    }
}
