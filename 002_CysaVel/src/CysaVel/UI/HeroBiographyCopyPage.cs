/*
 * Page for one chapter of hero biography copies, showing one copy at a time with its story, stars,
 * reward icons and claim buttons. DoOpen parses the chapterId option, asks BiographyManager for
 * the copy list and builds the top bar and fixed labels at once. The copy content is filled only
 * when the reply arrives with error code 0, which loads m_chapterInfo and shows index 0. The arrow
 * buttons move m_curCopyIndex and redraw through UpdateCurCopy. Claim and battle actions look up
 * the current copy again and send requests, and a successful claim reply refreshes the button
 * states.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class HeroBiographyCopyPage : UIPage {
        public UISprite m_copyIndex;
        public UISprite m_copyName;
        public UITextureWrap m_heroTexture;

        //页面button
        public GameObject m_getBtn_1;
        public GameObject m_getBtn_2;
        public GameObject m_gettedImg_1;
        public GameObject m_gettedImg_2;
        public GameObject m_leftBtn;
        public GameObject m_rightBtn;

        public UIGrid m_firstPassGrid;
        public UIGrid m_allStarPassGrid;

        public List<GameObject> m_starList ;

        public UILabel m_heroName;
        public UILabel m_storyLabel;
        public UILabel m_suggestFight;
        public UILabel m_costEnergy;

        public List<UILabel> m_fixedLabels;

        /// <summary>
        /// Position of the shown copy in m_chapterInfo's copy list, kept between 0 and
        /// CopyList.Count - 1 by the arrow handlers.
        /// </summary>
        int m_curCopyIndex;
        int m_chapterId;

        /// <summary>
        /// Stays null until the copy list reply succeeds, and every click handler below reads it,
        /// so they depend on that reply having arrived.
        /// </summary>
        private BiographyChapterInfo m_chapterInfo;

        public GameObject widget;

        protected override void DoOpen()
        {
            base.DoOpen();

            // int.Parse throws if the chapterId option text is not an integer.
            m_chapterId = int.Parse(GetOptionValue("chapterId"));
            BiographyManager.Instance.GetBiographyCopyList(m_chapterId, OnGetCopyListRecv, null);

            // InitPage does not use the chapter data, so it runs without waiting for the reply.
            InitPage();
        }

        private void OnGetCopyListRecv(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0) {
                m_chapterInfo = BiographyManager.Instance.GetChapterInfo(m_chapterId);

                // Each successful reply starts again from the first copy of the chapter.
                m_curCopyIndex = 0;
                UpdateCurCopy();

                // The background image path is the fixed prefix followed by the chapter model's
                // backgroundId.
                m_heroTexture.ResourcePath = "HeroBiography/rwlz_img_copy_" + m_chapterInfo.Model.backgroundId;
            }
        }

        private void InitPage()
        {
            InitTopBar();
            InitWords();
        }

        private void UpdateCurCopy ()
        {
            // Arrow visibility is set first, from the index alone.
            UpdateLeftRightBtns();
            BiographyCopyInfo copyInfo = m_chapterInfo.GetBiographyInfoByIndex(m_curCopyIndex);
            DictCopy.Model copyModel = copyInfo.Model;

            m_heroName.text = copyModel.name;
            m_storyLabel.text = copyModel.desc;
            m_suggestFight.text = copyModel.recommendFight.ToString();
            m_costEnergy.text = copyModel.costPower.ToString();

            //星星
            for (int i = 0; i != m_starList.Count; ++i) {
                // Stars below StarNum are shown and the rest hidden; e.g. StarNum 2 with three
                // star objects shows the first two and hides the third.
                if(i < copyInfo.StarNum){
                    m_starList[i].SetActive(true);
                }
                else{
                    m_starList[i].SetActive(false);
                }
            }

            // Old icons are cleared before the current copy's drops are added, since this runs on
            // every page turn.
            UITools.CleanParentChlid(m_firstPassGrid.gameObject);
            foreach(Reward reward in copyInfo.GetFirstDrops()){
                IconTemplate icon = IconFact.CreateItemIcon(reward.ClassId,reward.ObjId,reward.Num);
                // Each icon is set to depth 20 and, after being added to the grid, resized to 70
                // by 70.
                UITools.SetDepth(icon.gameObject,20);
                m_firstPassGrid.AddChild(icon.transform);
                icon.SetSize(70,70);
            }


            UITools.CleanParentChlid(m_allStarPassGrid.gameObject);
            foreach(Reward reward in copyInfo.GetAllStarDrops()){
                IconTemplate icon = IconFact.CreateItemIcon(reward.ClassId,reward.ObjId,reward.Num);
                UITools.SetDepth(icon.gameObject,20);
                m_allStarPassGrid.AddChild(icon.transform);
                icon.SetSize(70,70);
            }

            // Claim buttons are refreshed last, from the same copy info.
            UpdateGetBtn(copyInfo);
        }

        // 0:noPassed 1: notGet 2:getted
        private void UpdateGetBtn (BiographyCopyInfo info)
        {
            // Statuses 0 and 1 both keep the claim button visible, so the click handlers decide
            // whether a claim is allowed; a status outside 0 to 2 leaves both objects as they
            // were.
            if (info.FistPassStatus == 0 || info.FistPassStatus == 1) {
                m_getBtn_1.SetActive(true);
                m_gettedImg_1.SetActive(false);
            }
            else if (info.FistPassStatus == 2) {
                m_getBtn_1.SetActive(false);
                m_gettedImg_1.SetActive(true);
            }

            if (info.AllstarPassStatus == 0 || info.AllstarPassStatus == 1) {
                m_getBtn_2.SetActive(true);
                m_gettedImg_2.SetActive(false);
            }
            else if (info.AllstarPassStatus == 2) {
                m_getBtn_2.SetActive(false);
                m_gettedImg_2.SetActive(true);
            }
        }

        private void InitTopBar()
        {
            // The page top bar is built from a prefab path, given this page's Close and
            // ClosePagesRetainBottom as its actions, and placed under widget before anchoring.
            GameObject pageTopBar =UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBarScript = pageTopBar.GetComponent<PageTopBar>();

            topBarScript.Init("rwlz_img_biaoti",this,Close,ClosePagesRetainBottom);
            UITools.AddChild(pageTopBar,widget);
            topBarScript.SetAnchorByParent();

            GameObject showTopBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            // The currency bar shows money and ruby and is placed under the page bar's
            // m_topbarRoot.
            List<TopBar.TopType> topBarList = new List<TopBar.TopType>{
                TopBar.TopType.MONEY,TopBar.TopType.RUBY
            };
            showTopBar.GetComponent<TopBar>().Init(topBarList,20,TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(showTopBar,topBarScript.m_topbarRoot);

        }


        private void InitWords()
        {
            // Keys are matched to m_fixedLabels by position, so the labels must be in this order
            // and number at most five.
            string[] changeWords = {"firstPass","allStarPass","costEnergy","suggestFight","storyTitle"};
            for (int i = 0; i != m_fixedLabels.Count; ++i) {
                m_fixedLabels[i].text = LanguageManager.Instance.GetText("heroStory",changeWords[i]);
            }
        }

        //page action
        public void OnGetFirstPassReward()
        {
            BiographyCopyInfo copyInfo = m_chapterInfo.GetBiographyInfoByIndex(m_curCopyIndex);
            // Only status 1 sends the claim request, with reward type 1; status 0 or 2 shows a tip
            // instead.
            if (copyInfo.FistPassStatus == 1) {
                BiographyManager.Instance.GetCopyPassReward(m_chapterId,copyInfo.Id,1,OnGetRewardRecv,null);
            }
            else {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("heroStory","boxRewardUnreadyTip2"));
            }
        }

        public void OnGetAllStarReward()
        {
            BiographyCopyInfo copyInfo = m_chapterInfo.GetBiographyInfoByIndex(m_curCopyIndex);
            // Same rule as the first-pass claim, but with reward type 2 and its own tip text.
            if(copyInfo.AllstarPassStatus == 1) {
                BiographyManager.Instance.GetCopyPassReward(m_chapterId,copyInfo.Id,2,OnGetRewardRecv,null);
            }
            else {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("heroStory","boxRewardUnreadyTip"));
            }
        }

        public void OnClickBattle()
        {
            // The current copy's costPower is checked against the player's power first; e.g. 5
            // power against a cost of 6 shows the tip and sends no battle request.
            if (UserManager.Instance.CurPlayer.CurPower < m_chapterInfo.GetBiographyInfoByIndex(m_curCopyIndex).Model.costPower)
            {
                //体力不足
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noPower"));
                return;
            }
            BiographyManager.Instance.BeginBiographyBattle(m_chapterInfo.GetBiographyInfoByIndex(m_curCopyIndex).Id ,OnBattleRecv,null);
        }

        public void OnClickLeftBtn()
        {
            // At index 0 the index stays put, but the page is still redrawn.
            if (m_curCopyIndex > 0) {
                --m_curCopyIndex;
            }
            UpdateCurCopy();
        }

        public void OnClickRightBtn()
        {
            // At the last copy the index stays put, but the page is still redrawn.
            if (m_curCopyIndex < m_chapterInfo.CopyList.Count - 1) {
                ++m_curCopyIndex;
            }
            UpdateCurCopy();
        }

        private void UpdateLeftRightBtns()
        {
            // Left shows when a previous copy exists, right when a later one does; with a single
            // copy both are hidden.
            m_leftBtn.SetActive(m_curCopyIndex > 0);
            m_rightBtn.SetActive( m_curCopyIndex < m_chapterInfo.CopyList.Count -1 );
        }

        private void OnBattleRecv(int errorCode,object extraObj,object customObj)
        {
            if(errorCode == 0){
            }
        }

        private void OnGetRewardRecv(int errorCode,object extraObj,object customObj)
        {
            if (errorCode == 0) {
                // A successful reply carries the granted rewards as a List<Reward> in extraObj.
                List<Reward> rewardList = (List<Reward>)extraObj;
                BoxManager.intance.CreatGetRewardPage(rewardList);

                // Only the buttons are refreshed, from the copy info looked up again at the
                // current index.
                UpdateGetBtn(m_chapterInfo.GetBiographyInfoByIndex(m_curCopyIndex));
            }
        }
    }
}
