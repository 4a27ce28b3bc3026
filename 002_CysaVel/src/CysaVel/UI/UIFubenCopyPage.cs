/*
 * Chapter page of the instance map. DoOpen reads the chapterid option, loads the FubenChapter, and
 * builds the top bars and the reel effect; for team chapters it also asks FubenManager to refresh
 * ranking data. Init then fills in the chapter name and star count, builds the reward box row with
 * its connecting lines, and creates one cell per instance. It then starts StarAmi, which slides
 * and fades the cells in one after another. An obstruct box created on open stays active until the
 * last cell's fade finishes, which is also when PageIsDone becomes true. UIFubenGetBoxPage calls
 * SetBoxInfo again after a box is claimed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIFubenCopyPage : UIPage
    {

        // 线条
		public GameObject m_line;
        // 线条1
        public GameObject m_line1;
        // 线条2
        public GameObject m_line2;
        // 章节name
		public UITextureWrap m_ChapterName;
        // 物品Grid
		public UIGrid m_Grid;
        // ScriolView
        public UIScrollView m_Scrol;

        // 翻开所有星星的特效绘制文字"获取星星"
        public UILabel m_TitleGet;
        // 一共获取了多少星星
        public UILabel m_GetStarCountLb;

        public UIGrid m_BoxesGrid;

        // 风卷图片
        public GameObject m_juanzhouBg;
        // 风卷特效图片
        public GameObject m_juanzhouEffect;

        //风卷特效切割失败，直接创建用于遮蔽
        public GameObject m_NameBgEffect;

        public GameObject m_Pos;
        // 组队副本的帮助按钮
        public GameObject m_helpBtn;

        // 章节ID
        public int m_ChapterId;
        /// <summary>
        /// Set in DoOpen from the chapter id; every later setup step reads it.
        /// </summary>
        FubenChapter m_Chapter = null;

        /// <summary>
        /// Cells created by CreatCopy, in display order; StarAmi animates them, and the finish
        /// check compares against this count.
        /// </summary>
        List<UIFubenCopyCell> m_Copys = new List<UIFubenCopyCell>();

        /// <summary>
        /// Created on open with this page as its parent; switched off through SetBoxStage(false)
        /// once the last cell fade completes.
        /// </summary>
        UIObstructBox m_obj;

        /// <summary>
        /// Number of cell fades that have finished; reaching m_Copys.Count ends the intro.
        /// </summary>
        private int m_hadPlayedIndex = 0;

        public GameObject m_wigdet;

        protected override void DoOpen()
        {
            base.DoOpen();

            // PageIsDone stays false until SetAni's finish handler sets it.
            m_obj = BoxManager.intance.CreatNorObstructBox(gameObject);
            this.PageIsDone = false;

            // 获取章节参数
            m_ChapterId = 0;
            // 获取章节ID
            if(m_options.Count > 0){
                // int.Parse throws on a non-numeric value, so the chapterid option must hold a
                // plain number.
                m_ChapterId = int.Parse(m_options["chapterid"]);
            }else {
                // With no options, nothing past this point is built.
                return;
            }
            // 获取章节实体
			m_Chapter = FubenManager.Instance.GetFubenChapter(m_ChapterId);

			// 创建TopBar
			CreatTop();

            // 设置文字
            m_TitleGet.text = LanguageManager.Instance.GetText("fuben", "getStarTitle");
            m_NameBgEffect.gameObject.SetActive(false);
            m_juanzhouBg.gameObject.SetActive(false);

            // 创建风卷特效
            CreatEffect();

			// 如果是队伍副本,刷新排名奖励信息
			RefreshTeamReward(m_Chapter);

			Init();
        }
		/// <summary>
		/// Non-team chapters are ignored. For a team chapter the query uses the first chapter
		/// returned by GetShowChapters(TEAM), whichever chapter this page shows, and passes null
		/// callbacks, so the result is not handled here.
		/// </summary>
		private void RefreshTeamReward(FubenChapter chapter)
		{
			if( chapter.Type == FubenChapterEnum.TEAM )
			{
				int Id = 0;

				// 暂时将第一章作为杀神途的查询奖励的参数
				List<FubenChapter> chapters = FubenManager.Instance.GetShowChapters(FubenChapterEnum.TEAM);
				if(chapters.Count > 0)
				{
					Id = chapters[0].Id;
					// 查询数据
					FubenManager.Instance.RefreshFubenCurInfo(Id, null, null);
				}
				else
				{
					LogFact.Inst().LogError("GetShowChapters(FubenChapterEnum.TEAM) return failed!");
				}
			}
		}

        // 创建风卷特效
        void CreatEffect()
        {
            // Old effect children are removed first, so opening the page again does not stack
            // effects.
            UITools.CleanParentChlid(m_juanzhouEffect);
            string path = UICommon.GetFubenChapterReelEffect(m_Chapter.Model.reelId);
            GameObject effect = UITools.CreatEffect(path, 0);
            UITools.AddChild(effect, m_juanzhouEffect);
        }

        void Init()
        {
            m_ChapterName.ResourcePath = UICommon.GetFubenChapterName( m_Chapter.Model.nameId);

            // 设置已经获得星星的数量
            m_GetStarCountLb.text = m_Chapter.StarNum + "";

            // Team chapters hide the star title and show the help button.
            if(m_Chapter.Type == FubenChapterEnum.TEAM)
			{
				m_TitleGet.gameObject.SetActive(false);
				m_helpBtn.gameObject.SetActive(true);
			}
			else
			{
				m_helpBtn.gameObject.SetActive(false);
			}
			
			SetBoxInfo();

            // 设置副本内容
            CreatCopy();
        }

        /// <summary>
        /// Public so that UIFubenGetBoxPage can redraw the box row after a claim.
        /// </summary>
        public void SetBoxInfo()
        {
            // 设置礼物信息
            if (m_Chapter.FubenChapterBoxs.Count >= 3)
            {
                // 设置连线的激活状态
                m_line.gameObject.SetActive(true);
                // Counts boxes in the UNGET or HAVEGOT state. Example: HAVEGOT, UNGET and any
                // other state give a count of 2, so m_line1 shows and m_line2 stays hidden. With
                // fewer than three boxes only m_line is hidden, and the two segment lines keep
                // their previous state.
                int count = 0;
                foreach (FubenChapterBox box in m_Chapter.FubenChapterBoxs)
                {
                    if (box.State == FubenChapterBox.StateEnum.UNGET || box.State == FubenChapterBox.StateEnum.HAVEGOT)
                    {
                        count++;
                    }
                }
                if (count <=1)
                {
                    m_line1.gameObject.SetActive(false);
                    m_line2.gameObject.SetActive(false);
                }
                if (count > 1 && count <= 2)
                {
                    m_line1.gameObject.SetActive(true);
                    m_line2.gameObject.SetActive(false);
                }
                if (count > 2)
                {
                    m_line1.gameObject.SetActive(true);
                    m_line2.gameObject.SetActive(true);
                }
            }
            else
            {
                // 设置连线的不激活状态
                m_line.gameObject.SetActive(false);

            }
            // Clearing before creating lets SetBoxInfo run again without duplicating box cells.
            UITools.CleanParentChlid(m_BoxesGrid.gameObject);

            // 创建礼物
            for (int i = 0; i < m_Chapter.FubenChapterBoxs.Count; i++)
            {
                GameObject levelBoxObj = UITools.CreatObj("UI/Pages/Fuben/BoxStar");
                UIFubenBoxCell levelBoxCell = levelBoxObj.GetComponent<UIFubenBoxCell>();
                levelBoxCell.Init(m_Chapter.FubenChapterBoxs[i]);
                UITools.AddChildSafe(levelBoxCell.gameObject, m_BoxesGrid.gameObject);
            }
            m_BoxesGrid.enabled = true;
            m_BoxesGrid.Reposition();
        }

        void CreatCopy()
        {
            m_Copys.Clear();
            UITools.CleanParentChlid(m_Grid.gameObject);

            // 没有章节，直接返回
			if( m_Chapter.FubenCopys.Count == 0 )
			{
				// With no instances the grid stays empty and StarAmi is not started.
				return;
			}

                // 标记未解锁副本
                bool UnLock = true;

                // 创建副本
                for (int i = 0; i < m_Chapter.FubenCopys.Count; i++)
                {
                    // 未解锁副本只创建第一个
                    if (!m_Chapter.FubenCopys[i].IsUnlock(true))
                    {
                        // Only the first locked instance gets a cell; later locked ones are
                        // skipped, while unlocked ones after them are still added. Example:
                        // unlocked, unlocked, locked, locked gives three cells.
                        if (UnLock)
                        {
                            GameObject copyObj = UITools.CreatObj("UI/Pages/Fuben/UIFubenCopyCell");
                            UIFubenCopyCell copy = copyObj.GetComponent<UIFubenCopyCell>();
                            copy.Init(m_Chapter.FubenCopys[i]);
                            // Each cell object is named after its instance Id.
                            copyObj.name = m_Chapter.FubenCopys[i].Id.ToString();
                            UITools.AddChild(copyObj.gameObject, m_Grid.gameObject);
                            m_Copys.Add(copy);
                            UnLock = false;
                        }
                    }
                    // 已解锁副本
                    else
                    {
                        GameObject copyObj = UITools.CreatObj("UI/Pages/Fuben/UIFubenCopyCell");
                        UIFubenCopyCell copy = copyObj.GetComponent<UIFubenCopyCell>();
                        copy.Init(m_Chapter.FubenCopys[i]);
                        copyObj.name = m_Chapter.FubenCopys[i].Id.ToString();
                        UITools.AddChild(copyObj.gameObject, m_Grid.gameObject);
                        m_Copys.Add(copy);
                    }
                }
			
            // 根据ID排序
            m_Grid.enabled = true;
            m_Grid.Reposition();

            // A non-empty chapter always yields at least one cell, because the first instance is
            // added whether it is locked or not, so m_Copys is not empty here.
            StartCoroutine("StarAmi");
        }
        IEnumerator StarAmi()
        {
            // Waits one frame before showing the reel background; the cell animations start 0.2
            // seconds after that.
            yield return 0;

            m_juanzhouBg.gameObject.SetActive(true);

            yield return new WaitForSeconds(0.2F);//等待大图片出现0.2秒后开始动画显示物体

            m_NameBgEffect.gameObject.SetActive(true);

            // Each cell starts 0.1 s later and one cellWidth further right than the one before.
            // Example: with a cellWidth of 200, the third cell waits 0.3 s and moves from x 400 to
            // 400 plus m_Pos's local x.
            float del = 0;
            float x = 0;
            foreach (var cell in m_Copys)
            {
                del = del + 0.1f;
                SetAni(cell.gameObject, del,x);
                x += m_Grid.cellWidth;
            }
        }

        /// <summary>
        /// Adds a new TweenPosition to the cell and a new TweenAlpha to its m_ApALl object. Both
        /// run 0.3 s with ease-out and the same delay, so the movement and the fade happen
        /// together.
        /// </summary>
        void SetAni(GameObject cell,float del,float x)
        {
            TweenPosition tp = cell.AddComponent<TweenPosition>();
            tp.duration = 0.3F;
            tp.style = UITweener.Style.Once;
            tp.method = UITweener.Method.EaseOut;
            tp.from = new Vector3(x, 0, 0);
            tp.to = new Vector3(x + m_Pos.gameObject.transform.localPosition.x, 0, 0);
            tp.delay = del;
            tp.PlayForward();
			
            TweenAlpha ta = cell.GetComponent<UIFubenCopyCell>().m_ApALl.AddComponent<TweenAlpha>();
            ta.duration = 0.3F;
            ta.style = UITweener.Style.Once;
            ta.method = UITweener.Method.EaseOut;
            ta.from = 0;
            ta.to = 1;
            ta.delay = del;
            ta.PlayForward();

            // Runs once per cell. When the finished count reaches the number of cells, the page is
            // marked done and the obstruct box is released.
            ta.AddOnFinished(delegate()
            {
                m_hadPlayedIndex ++;

                if(m_hadPlayedIndex >= m_Copys.Count)
                {
                    this.PageIsDone = true;
                    m_obj.SetBoxStage(false);
                }

            });
        }

        /// <summary>
        /// The page top bar gets BackClose as its back action and ClosePagesRetainBottom as its
        /// second action. The resource bar shows power, money and ruby and is attached under the
        /// page bar's m_topbarRoot.
        /// </summary>
        private void CreatTop()
        {
			// 创建 顶部Topbar
			GameObject pageTopbarObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
			PageTopBar pageTopbar = pageTopbarObj.GetComponent<PageTopBar>();
			pageTopbar.Init("fuben_img_01", this, BackClose, ClosePagesRetainBottom);
			UITools.AddChild(pageTopbarObj, m_wigdet);
			pageTopbar.SetAnchorByParent();
			
			// 创建 顶部背包Topbar
			GameObject topbarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
			List<TopBar.TopType> tops = new List<TopBar.TopType>{TopBar.TopType.Power, TopBar.TopType.MONEY, TopBar.TopType.RUBY};
			topbarObj.GetComponent<TopBar>().Init(tops, 20f, TopBar.ShowType.NORMAL);
			UITools.AddChildAutoDepth(topbarObj, pageTopbar.m_topbarRoot);
        }

        /// <summary>
        /// If the chapter page is open in TEAM mode, back calls ClosePagesRetainBottom instead of
        /// closing only this page.
        /// </summary>
        private void BackClose()
        {
            // 后退遇到组队副本需要直接返回首页
            UIFubenChapterPage page = UIPageManager.Instance.GetPage("Fuben/UIFubenChapterPage") as UIFubenChapterPage;
            if (page != null)
            {
                if (page.m_ShowType == UIFubenChapterPage.ChapterType.TEAM)
                {
                    ClosePagesRetainBottom();
                    return;
                }
            }

            Close();
        }

		// 消失前调用
		public override void OnCoverPageOpen(UIPage coverPage)
		{
			base.OnCoverPageOpen(coverPage);
        }

		// 出现后调用
		public override void OnCoverPageRemove(UIPage coverPage)
		{
			base.OnCoverPageRemove(coverPage);
		}

        // 关闭所有的副本界面
        public void CloseAll()
        {
            // 还原章节ID(用于判断是否需要开启风卷开启动画)
            m_ChapterId = 0;

            Close();
        }

        // 组队副本的帮助界面
        public void OnTeamFubenHelpClick()
        {
			// The help text is passed to the help page as its content option.
			UIPageManager.Instance.OpenPage("Fuben/UICommonHelpPage", "content=" + LanguageManager.Instance.GetText("team_fuben", "help_content") );
        }
	}
}
