/*
 * Fills a scrollable grid with one HeroBiographyChapterItem per biography chapter and keeps the
 * box sprites in step with the chapter data. Opening the page builds the top bars, replays the
 * intro tweens and asks BiographyManager for the chapter list. The grid is built only when that
 * request succeeds, in a coroutine that clears the grid and waits half a second first.
 * m_chapterList maps chapter id to item. When a covering page closes, such as the reward box
 * opened from an item, every item's box state is reread from the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class HeroBiographyChapterPage : UIPage
    {
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_chapterItemPref;
        public List<UITweener> m_tweeners;

        /// <summary>
        /// Chapter id to item, filled by InitChapters and read by UpdateRewardBoxs; it stays null
        /// until the first build.
        /// </summary>
        private Dictionary<int, HeroBiographyChapterItem> m_chapterList;

        /// <summary>
        /// Parent for the page top bar created in InitTopBar.
        /// </summary>
        public GameObject widget;

        protected override void DoOpen()
        {
            base.DoOpen();
            InitPage();
            PlayTween();
            // Building waits for the reply, because the chapters come from
            // BiographyManager.Instance.BiographyChapterList, which InitChapters reads once the
            // request has succeeded.
            BiographyManager.Instance.GetBiographyChapterList(OnGetChapterListRecv, null);
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            // Box states are refreshed before the base call, so a box claimed on the covering page
            // shows its new sprite when this page is visible again.
            UpdateRewardBoxs();
            base.OnCoverPageRemove(coverPage);
        }

        private void OnGetChapterListRecv(int errorCode, object extraObj, object customObj)
        {
            // A nonzero error code leaves the grid as it was.
            if (errorCode == 0)
            {
                StartCoroutine(InitChapters());
            }
        }

        private void InitPage()
        {
            InitTopBar();          
        }

        private void InitTopBar()
        {
            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBar = topbar.GetComponent<PageTopBar>();
            topBar.Init("rwlz_img_biaoti", this, Close, ClosePagesRetainBottom, null);
            UITools.AddChild(topbar, widget);
            topBar.SetAnchorByParent();

            GameObject topBarwithMoney = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            topBarwithMoney.GetComponent<TopBar>().Init(new List<TopBar.TopType> { TopBar.TopType.MONEY, TopBar.TopType.RUBY }, 20, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topBarwithMoney, topBar.m_topbarRoot);            
        }

        private IEnumerator InitChapters()
        {
            // The grid is cleared at once, while the half-second wait delays only the rebuild.
            UITools.CleanParentChlid(m_grid.gameObject);
            yield return new WaitForSeconds(0.5f);
            // Created lazily here, so UpdateRewardBoxs skips the refresh while the list is still
            // null if a covering page closed before the chapter reply arrived.
            if(m_chapterList == null)
            {
                m_chapterList = new Dictionary<int, HeroBiographyChapterItem>();
            }
            // Entries from an earlier build are dropped, so the map holds only the items created
            // below.
            m_chapterList.Clear();
            int index = 1;
            foreach(var chapterInfo in BiographyManager.Instance.BiographyChapterList)
            {
                GameObject chapter = UITools.CreatObj(m_chapterItemPref);
                HeroBiographyChapterItem cell = chapter.GetComponent<HeroBiographyChapterItem>();
                chapter.SetActive(true);
                cell.Init(index, chapterInfo.Value);
                m_grid.AddChild(chapter.transform);
                chapter.transform.localScale = Vector3.one;
                // Drag components go on both the item and its box sprite, so a drag that starts on
                // either one still scrolls m_scrollView.
                chapter.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                cell.m_BoxSp.gameObject.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                // The key is the chapter id, which is also the key UpdateRewardBoxs uses to look
                // up the manager's list.
                m_chapterList[chapterInfo.Value.Id] = cell;
                index++;
            }
        }

        private void UpdateRewardBoxs()
        {
            if (m_chapterList == null)
            {
                return;
            }
            foreach(var item in m_chapterList)
            {
                // Each item rereads its chapter's ChapterBoxState, so the box sprite follows
                // whatever state the manager now holds.
                item.Value.SetBoxStage(BiographyManager.Instance.BiographyChapterList[item.Key].ChapterBoxState);
            }
        }

        private void PlayTween()
        {
            // Each tweener is reset before playing forward, so every opening replays the animation
            // from the start.
            foreach(var tweener in m_tweeners)
            {
                tweener.ResetToBeginning();
                tweener.PlayForward();
            }
        }
    }
}
