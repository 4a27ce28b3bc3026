/*
 * Runs the mailbox screen. The left side lists mail from the server, and the right side shows the
 * chosen mail's text and attachment icons. EmailList drives each row and reports clicks back to
 * UIEmailPage.ShowEmailInfo. GetEmailList asks EmailManager for the mail list. The callback
 * rebuilds everything through InitEmailInfo: it clears old state, lists unread mail first and read
 * mail after, and selects the first row. Several id lists are kept in step with the rows. They
 * record which mail can be claimed in bulk, which can be bulk-deleted, the display order, and
 * which unread mail is still unseen (this last list decides the red dot when the page closes).
 * Claim results that hold heroes are shown one hero page at a time, and the combined reward page
 * comes last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using UnityEngine.SocialPlatforms;

namespace CysaVel.UI
{
    /// <summary>
    /// Row component for one mail. It keeps the MailInfo it displays and the owning page. Its
    /// changes to readState and getState act on the same MailInfo object that the page shows.
    /// </summary>
    public class EmailList : MonoBehaviour
    {
        public UISprite m_listOffPic;
        public UILabel m_emailTitle;
        public UILabel m_sendText;
        public UILabel m_sendName;
        public UILabel m_sendTime;

        public UISprite m_boxPic;

        UIEmailPage m_emailPage;
        MailInfo m_info;
        int curTab;

        public EmailList()
        {

        }

        /// <summary>
        /// The envelope sprite depends on the read state. The date is built from zero-padded parts,
        /// so month 3 becomes "03".
        /// </summary>
        public void show(MailInfo info)
        {
            m_info = info;
            if (info.readState)
            {
                m_listOffPic.spriteName = "youjian_img_xinfeng2";
            }
            else
            {
                m_listOffPic.spriteName = "youjian_img_xinfeng1";
            }

            m_emailTitle.text = info.title;
            m_sendText.text = LanguageManager.Instance.GetText("Email", "sendPlayer");
            m_sendName.text = info.sender;
            DateTime t = ServerTimerTool.UtcToDateTime(info.sendTime);
            m_sendTime.text = string.Format("{0:d2}-{1:d2}-{2:d2}", t.Year, t.Month, t.Day); ;

            int itemsNum = info.attachment.Count;
            // The attachment box icon is shown only while attachments exist and have not been
            // claimed.
            if (info.getState == false && itemsNum > 0)
            {
                m_boxPic.gameObject.SetActive(true);
            }
            else
            {
                m_boxPic.gameObject.SetActive(false);
            }
        }

        public void SetParentObj(UIEmailPage obj)
        {
            m_emailPage = obj;
        }

        /// <summary>
        /// Read mail opens straight away. Unread mail without attachments is first marked read on
        /// the server and opens only in ReadEmailCallBack. Unread mail with attachments opens
        /// without a read request, and is marked read later by ChangeMailInfoData after a
        /// successful claim.
        /// </summary>
        public void OnClickEmail()
        {
            int itemsNum = m_info.attachment.Count;
            if (m_info.readState == true)
            {
                m_listOffPic.spriteName = "youjian_img_xinfeng2";
                m_emailPage.ShowEmailInfo(m_info, this);
            }
            else
            {
                if (itemsNum == 0)
                {
                    EmailManager.Instance().ReadEmail(m_info.mailId, ReadEmailCallBack);
                }
                else
                {
                    m_emailPage.ShowEmailInfo(m_info, this);
                }
            }
        }

        public void ReadEmailCallBack(int errorCode, object extraObj, object customObj)
        {
            // If the request fails, the row stays unread and the right panel keeps its previous
            // mail.
            if (errorCode == 0)
            {
                m_info.readState = true;
                m_listOffPic.spriteName = "youjian_img_xinfeng2";
                m_emailPage.ShowEmailInfo(m_info, this);
            }
        }

        public void SetBoxPicNotShow()
        {
            m_boxPic.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called after a successful claim. It updates the shared MailInfo, so reselecting this row
        /// shows the claimed state.
        /// </summary>
        public void ChangeMailInfoData()
        {
            m_info.getState = true;
            m_info.readState = true;
            m_listOffPic.spriteName = "youjian_img_xinfeng2";
        }
    }

    public class UIEmailPage : UIPage
    {
        public UIWidget m_TopBar;


        #region Left

        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_emailList;
        public UILabel m_emailNum;

        #endregion

        #region Right

        public UILabel m_rightTitle;
        public UILabel m_rightContent;
        public UILabel m_oneKeyDeleteText;
        public UILabel m_oneKeyGetText;

        public UIButton m_rightBtn;
        public UILabel m_rightBtnText;
        public UISprite m_getBtnPic;
        public GameObject m_rightBg;
        public UIButton m_allDeleteBtn;
        public UIButton m_allGetBtn;
        public GameObject m_leftBg;
        public GameObject m_noMailPic;

        #endregion

        public UIScrollView m_itemsScrollView;
        public UIGrid m_itemsGrid;
        public UILabel m_deleteText;
        public UILabel m_rewardText;

        /// <summary>
        /// curId, curMailinfo and listObj describe the mail shown on the right. ShowEmailInfo sets
        /// them, and the claim and delete handlers read them.
        /// </summary>
        long curId;
        int maxNum;
        public GameObject widget;

        /// <summary>
        /// Number of mails processed in the last rebuild. It is lowered on each successful single
        /// delete and shown as "index/maxNum".
        /// </summary>
        int index;
        MailInfo curMailinfo;
        /// <summary>
        /// emailList and m_allMailId are filled in the same order, so position i in one matches
        /// position i in the other. DeleteOneCallBack depends on this.
        /// </summary>
        List<GameObject> emailList = new List<GameObject>();
        List<MailInfo> readEmailList = new List<MailInfo>();
        List<MailInfo> notReadEmailList = new List<MailInfo>();
        List<SelectedItem> m_itemsList = new List<SelectedItem>();
        List<long> m_getItemEmailList = new List<long>();
        List<long> m_getAllItemEmailList = new List<long>();
        List<long> m_allDeleteMailId = new List<long>();
        List<long> m_allMailId = new List<long>();
        List<ItemIcon> itemsObjList = new List<ItemIcon>();
        /// <summary>
        /// Ids of unread mail that have not yet been viewed (if they have no attachments) or
        /// claimed. DoClose uses it to decide the red dot.
        /// </summary>
        List<long> finalLastMailId = new List<long>();

        EmailList listObj = new EmailList();
        List<SingleObject> rewardsInfo = new List<SingleObject>();
        List<SingleObject> heroList = new List<SingleObject>();
        /// <summary>
        /// Static, so it is shared by every instance of this page. It points at the hero currently
        /// shown in the hero-page chain and goes back to 0 when the chain ends.
        /// </summary>
        private static int curHeroListIndex = 0;

        List<Reward> rewards = new List<Reward>();
        List<long> deleteMailList = new List<long>();

        public UIEmailPage()
        {

        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // The configured mail limit is used only as the denominator of the count label.
            maxNum = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.MailMaxNum);
            InitTopTab();
        }

        /// <summary>
        /// The red dot stays on only when mail exists and at least one unread mail is still unseen
        /// or unclaimed.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();
            int sum = m_allMailId.Count;
            if (sum == 0)
            {
                TipRedManager.Instance.SetMailTipRedState(TipRedState.Hide);
            }
            else
            {
                if (finalLastMailId.Count > 0)
                {
                    TipRedManager.Instance.SetMailTipRedState(TipRedState.Show);
                }
                else
                {
                    TipRedManager.Instance.SetMailTipRedState(TipRedState.Hide);
                }
            }
        }

        private void InitTopTab()
        {
            GameObject topObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            var page = topObj.GetComponent<PageTopBar>();
            page.Init("youjian_img_youjian", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(topObj, widget);
            page.SetAnchorByParent();

            GameObject topbarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            List<TopBar.TopType> topType = new List<TopBar.TopType>() {
				TopBar.TopType.MONEY,
				TopBar.TopType.RUBY
			};
            TopBar topBar = topbarObj.GetComponent<TopBar>();
            topBar.Init(topType, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topbarObj, page.m_topbarRoot);
        }

        public void GetEmailList()
        {
            EmailManager.Instance().EmailPageOpen(GetEmailInfo);
        }

        public void GetEmailInfo(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                EmailManager.EmailListInfo res = extraObj as EmailManager.EmailListInfo;
                InitEmailInfo(res.m_emailListInfo);
            }
        }

        /// <summary>
        /// Clean runs first, so a repeated refresh never leaves duplicate rows or ids. An empty
        /// list shows the "no mail" picture and hides both panels.
        /// </summary>
        public void InitEmailInfo(List<MailInfo> allEmail)
        {
            Clean();

            if (allEmail.Count <= 0) // 当邮箱为空时
            {
                m_rightBg.SetActive(false);
                m_leftBg.SetActive(false);
                m_noMailPic.SetActive(true);
            }
            else
            {
                m_noMailPic.SetActive(false);
                m_rightBg.SetActive(true);
                m_leftBg.SetActive(true);
                m_oneKeyDeleteText.text = LanguageManager.Instance.GetText("Email", "oneKeyDelete");
                m_oneKeyGetText.text = LanguageManager.Instance.GetText("Email", "oneKeyGet");
                foreach (var t in allEmail)
                {
                    if (t.readState)
                    {
                        readEmailList.Add(t);
                    }
                    else
                    {
                        notReadEmailList.Add(t);
                    }
                }

                InitEmailList();
            }
        }

        /// <summary>
        /// Unread mails are added before read ones, which puts unread mail at the top of the grid.
        /// Only unread mail with attachments joins the claim-all list. Every other mail becomes
        /// deletable at once.
        /// </summary>
        private void InitEmailList()
        {
            index = 0;
            foreach (var t in notReadEmailList)
            {
                GameObject emailobject = GameObject.Instantiate(m_emailList) as GameObject;
                if (emailobject != null)
                {
                    emailobject.transform.parent = m_grid.transform;
                    emailobject.SetActive(true);
                    emailobject.transform.localPosition = Vector3.zero;
                    emailobject.transform.localScale = Vector3.one;
                    emailobject.transform.localEulerAngles = Vector3.zero;
                    emailobject.GetComponent<EmailList>().show(t);
                    emailobject.GetComponent<EmailList>().SetParentObj(this);
                    if (t.attachment.Count > 0)
                    {
                        m_getAllItemEmailList.Add(t.mailId);
                    }
                    else
                    {
                        m_allDeleteMailId.Add(t.mailId);
                    }
                    emailList.Add(emailobject);
                    m_allMailId.Add(t.mailId);
                    finalLastMailId.Add(t.mailId);
                }
                index++;
            }
            foreach (var t in readEmailList)
            {
                GameObject emailobject = GameObject.Instantiate(m_emailList) as GameObject;
                if (emailobject != null)
                {
                    emailobject.transform.parent = m_grid.transform;
                    emailobject.SetActive(true);
                    emailobject.transform.localPosition = Vector3.zero;
                    emailobject.transform.localScale = Vector3.one;
                    emailobject.transform.localEulerAngles = Vector3.zero;
                    emailobject.GetComponent<EmailList>().show(t);
                    emailobject.GetComponent<EmailList>().SetParentObj(this);
                    emailList.Add(emailobject);
                    m_allDeleteMailId.Add(t.mailId);

                    m_allMailId.Add(t.mailId);
                }
                index++;
            }
            m_scrollView.GetComponent<UIScrollView>().ResetPosition();
            m_grid.GetComponent<UIGrid>().Reposition();
            m_grid.GetComponent<UIGrid>().repositionNow = true;
            // The first row is selected through its own click handler. An unread mail without
            // attachments at the top is therefore marked read on the server as soon as the list
            // loads.
            emailList[0].GetComponent<UIToggle>().Set(true);
            emailList[0].GetComponent<EmailList>().OnClickEmail();
            m_emailNum.text = index + "/" + maxNum;
        }

        /// <summary>
        /// Destroys the icons of the previously shown mail before building new ones.
        /// </summary>
        public void ShowEmailInfo(MailInfo info, EmailList obj)
        {
            foreach (var item in itemsObjList)
            {
                GameObject.Destroy(item.gameObject);
            }
            itemsObjList.Clear();
            curMailinfo = info;
            listObj = obj;
            curId = info.mailId;
            m_rightTitle.text = info.title;
            m_rightContent.text = info.content;
            m_rewardText.gameObject.SetActive(false);
            if (info.attachment.Count > 0)
            {
                m_rewardText.gameObject.SetActive(true);
                m_rewardText.text = LanguageManager.Instance.GetText("Email", "award");
                InitItems(info.attachment);
            }

            // Opening a mail without attachments counts as seeing it, so its id leaves the red-dot
            // list. Mail with attachments leaves that list only when it is claimed or deleted.
            if (info.attachment.Count == 0)
            {
                m_rightBtn.gameObject.SetActive(false);
                m_getBtnPic.gameObject.SetActive(false);
                if (finalLastMailId.Contains(curId))
                {
                    finalLastMailId.Remove(curId);
                }
            }
            else
            {
                // A claimed mail shows the "claimed" picture in place of the claim button.
                if (info.getState == true)
                {
                    m_rightBtn.gameObject.SetActive(false);
                    m_getBtnPic.gameObject.SetActive(true);
                }
                else
                {
                    m_rightBtn.gameObject.SetActive(true);
                    m_getBtnPic.gameObject.SetActive(false);
                    m_rightBtnText.text = LanguageManager.Instance.GetText("Email", "lingqu");
                }
            }
            m_deleteText.text = LanguageManager.Instance.GetText("Email", "delete");
        }

        public void InitItems(List<SelectedItem> itemsList)
        {
            m_itemsList.Clear();
            m_itemsList.AddRange(itemsList);
            int count = itemsList.Count;
            for (int j = 0; j < count; j++)
            {
                // use icon factory.
                ItemIcon a = IconFact.CreateRewardItemIcon(new Reward(itemsList[j].classId, itemsList[j].objId, itemsList[j].number), false, null);
                a.transform.parent = m_itemsScrollView.transform;
                a.gameObject.SetActive(true);
                a.transform.localPosition = Vector3.zero;
                a.transform.localScale = Vector3.one * 0.8f;
                a.transform.localEulerAngles = Vector3.zero;
                // Icons are spaced 90 units apart from x = -150. For example, the fourth icon (j =
                // 3) sits at x = 120. With more than four icons the scroll view is reset so that
                // the row starts at its left edge.
                a.transform.localPosition = new Vector3(-150 + j * 90, 0, 0);
                a.EnableCollider = true;
                a.SetShowGoodsTip();
                a.GetComponent<UIWidget>().depth = 1000;
                a.gameObject.AddComponent<UIDragScrollView>().scrollView = m_itemsScrollView;
                itemsObjList.Add(a);
            }
            if (count > 4)
            {
                m_itemsScrollView.GetComponent<UIScrollView>().ResetPosition();
            }
        }

        /// <summary>
        /// Reuses one list holding only the current id, so single and bulk claims go through the
        /// same EmailManager call.
        /// </summary>
        public void OnClickGetItem()
        {
            m_getItemEmailList.Clear();
            m_getItemEmailList.Add(curId);
            EmailManager.Instance().GetEmailItems(m_getItemEmailList, SetEmailTypeAllReadyRead);
        }

        public void SetEmailTypeAllReadyRead(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The old rewardsInfo list is cleared before the server's list replaces the
                // reference.
                rewardsInfo.Clear();
                heroList.Clear();
                rewardsInfo = extraObj as List<SingleObject>;
                m_rightBtn.isEnabled = true;
                m_rightBtn.gameObject.SetActive(false);
                m_getBtnPic.gameObject.SetActive(true);
                rewards.Clear();
                // Once claimed, the mail becomes deletable in bulk and leaves both the red-dot
                // list and the claim-all list.
                m_allDeleteMailId.Add(curId);
                listObj.SetBoxPicNotShow();
                listObj.ChangeMailInfoData();
                if (finalLastMailId.Contains(curId))
                {
                    finalLastMailId.Remove(curId);
                }
                if (m_getAllItemEmailList.Contains(curId))
                {
                    m_getAllItemEmailList.Remove(curId);
                }
                bool isGetHero = false;
                foreach (var t in rewardsInfo)
                {
                    if (t.classId == (int)DictClassEnum.Hero)
                    {
                        isGetHero = true;
                        heroList.Add(t);
                    }
                    rewards.Add(new Reward(t.classId, t.objId, t.valNum));
                }
				// Only the first hero opens here. Each later hero opens from delayToShow when the
				// previous hero page closes, and the reward page for everything claimed follows
				// the last hero.
				if(isGetHero)
				{
					UIGetHeroPage page =UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty, true) as UIGetHeroPage;
					page.transform.localPosition = new Vector3(0, 0, -1000);
					Reward r=new Reward(heroList[0]);
			        Hero hero= HeroManager.Instance.UpdateSingleObject(heroList[0]);

                    page.Init(hero, false, !r.IsGetHeroToGoods);
				}
				else
				{
					BoxManager.intance.CreatGetRewardPage(rewards);
				}
            }
        }

        /// <summary>
        /// The claim-all button stays disabled until RefreshPage runs. RefreshPage re-enables it on
        /// failure too.
        /// </summary>
        public void OnClickGetAllItems()
        {
            if (m_getAllItemEmailList.Count == 0)
                return;

            m_allGetBtn.isEnabled = false;
            EmailManager.Instance().GetEmailItems(m_getAllItemEmailList, RefreshPage);
        }

        /// <summary>
        /// When nothing is deletable but mail exists, a tip is shown and no request is sent.
        /// </summary>
        public void OneKeyDelete()
        {
            if (m_allDeleteMailId.Count > 0)
            {
                m_allDeleteBtn.isEnabled = false;
                EmailManager.Instance().DeleteEmail(m_allDeleteMailId, RefreshPageOnDeleteAll);
            }
            else
            {
                if (index > 0)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Email", "oneKeyDeleteTip1"));
                }
            }
        }

        /// <summary>
        /// A mail with unclaimed attachments needs confirmation first. The dialog passes its answer
        /// to DeleteOne.
        /// </summary>
        public void OnClickDeleteOne()
        {
            int itemsNum = curMailinfo.attachment.Count;
            if (itemsNum == 0 || curMailinfo.getState == true)
            {
                DeleteOne(true);
            }
            else
            {
                string yes = LanguageManager.Instance.GetText("Email", "OK");
                string no = LanguageManager.Instance.GetText("Email", "cancel");
                string title = LanguageManager.Instance.GetText("Email", "notice");
                string text = LanguageManager.Instance.GetText("Email", "noticeText");
                BoxManager.intance.CreateTextTipWithTitle(yes, no, title, text, DeleteOne);
            }
        }

        public void DeleteOne(bool isyes)
        {
            if (isyes)
            {
                deleteMailList.Clear();
                deleteMailList.Add(curId);
                if (m_getAllItemEmailList.Contains(curId))
                {
                    m_getAllItemEmailList.Remove(curId);
                }
                EmailManager.Instance().DeleteEmail(deleteMailList, DeleteOneCallBack);
            }
        }

        /// <summary>
        /// After a successful bulk claim the whole list is fetched again, not patched. The hero and
        /// reward display uses the same chain as a single claim.
        /// </summary>
        public void RefreshPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                rewardsInfo.Clear();
                heroList.Clear();
                rewards.Clear();
                rewardsInfo = extraObj as List<SingleObject>;
                bool isGetHero = false;
                foreach (var t in rewardsInfo)
                {
                    if (t.classId == (int)DictClassEnum.Hero)
                    {
                        isGetHero = true;
                        heroList.Add(t);
                    }
                    rewards.Add(new Reward(t.classId, t.objId, t.valNum));
                }
				if(isGetHero)
				{
					UIGetHeroPage page =UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty, true) as UIGetHeroPage;
					page.transform.localPosition = new Vector3(0, 0, -1000);
					Reward r=new Reward(heroList[0]);
					Hero hero= HeroManager.Instance.UpdateSingleObject(heroList[0]);

                    page.Init(hero, false, !r.IsGetHeroToGoods);
				}
				else
				{
					BoxManager.intance.CreatGetRewardPage(rewards);
				}
                GetEmailList();
            }
            m_allGetBtn.isEnabled = true;
        }

        /// <summary>
        /// On success the whole list is rebuilt from the server. The button is re-enabled whatever
        /// the result.
        /// </summary>
        public void RefreshPageOnDeleteAll(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                GetEmailList();
            }
            m_allDeleteBtn.isEnabled = true;
        }

        /// <summary>
        /// curIndex is taken before a neighbor is selected, because selecting goes through
        /// ShowEmailInfo and replaces curId. After a delete, selection moves to the next row, or to
        /// the previous row if the last row was deleted. For example, with three rows, deleting row
        /// 2 selects row 1, and deleting row 0 selects row 1. Deleting the only mail clears
        /// everything and shows the empty view.
        /// </summary>
        public void DeleteOneCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                index--;
                m_emailNum.text = index + "/" + maxNum;
                if (m_allDeleteMailId.Contains(curId))
                {
                    m_allDeleteMailId.Remove(curId);
                }
                int count = m_allMailId.Count;
                int curIndex = m_allMailId.IndexOf(curId);
                if (curIndex + 1 == count)
                {
                    if (count == 1)
                    {
                        Clean();
                        m_rightBg.SetActive(false);
                        m_leftBg.SetActive(false);
                        m_noMailPic.SetActive(true);
                    }
                    else
                    {
                        emailList[curIndex - 1].GetComponent<UIToggle>().Set(true);
                        emailList[curIndex - 1].GetComponent<EmailList>().OnClickEmail();
                        GameObject.Destroy(emailList[curIndex]);
                        emailList.RemoveAt(curIndex);
                    }
                }
                else
                {
                    emailList[curIndex + 1].GetComponent<UIToggle>().Set(true);
                    emailList[curIndex + 1].GetComponent<EmailList>().OnClickEmail();
                    GameObject.Destroy(emailList[curIndex]);
                    emailList.RemoveAt(curIndex);
                }
                if (m_allMailId.Contains(curId))
                {
                    m_allMailId.RemoveAt(curIndex);
                }
                if (finalLastMailId.Contains(curId))
                {
                    finalLastMailId.Remove(curId);
                }
                m_grid.GetComponent<UIGrid>().Reposition();
                m_grid.GetComponent<UIGrid>().repositionNow = true;
            }
        }

        public void AddIdToDeleteList(long mailId)
        {
            m_allDeleteMailId.Add(mailId);
        }


        /// <summary>
        /// Each time a hero page closes over this page, the hero chain moves forward one step.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if(coverPage.name == "ZhenRong/UIGetHeroPage")
            {
                  StartCoroutine(delayToShow());
            }

        }

        /// <summary>
        /// For example, with two heroes: the claim shows hero 0. Closing it moves the index to 1,
        /// which is below 2, so hero 1 opens. Closing that moves the index to 2, so it goes back to
        /// 0 and the reward page opens.
        /// </summary>
        IEnumerator delayToShow()
        {
            yield return new WaitForSeconds(0.1f);

            int heroListCount = heroList.Count;
            curHeroListIndex++;
            if(curHeroListIndex < heroListCount)
            {
                UIGetHeroPage page = UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty, true) as UIGetHeroPage;
                page.transform.localPosition = new Vector3(0, 0, -1000);
                Reward r = new Reward(heroList[curHeroListIndex]);
                Hero hero = HeroManager.Instance.UpdateSingleObject(heroList[curHeroListIndex]);

                page.Init(hero, false, !r.IsGetHeroToGoods);
            }
            else
            {
                curHeroListIndex = 0;
                BoxManager.intance.CreatGetRewardPage(rewards);
            }
        }

        /// <summary>
        /// DestroyImmediate removes the rows at once, so a rebuild in the same frame starts from an
        /// empty grid. heroList and rewards are not cleared here.
        /// </summary>
        private void Clean()
        {
            foreach (var obj in emailList)
            {
                GameObject.DestroyImmediate(obj.gameObject);
            }
            emailList.Clear();
            readEmailList.Clear();
            notReadEmailList.Clear();
            m_getItemEmailList.Clear();
            m_getAllItemEmailList.Clear();
            m_itemsList.Clear();
            m_allDeleteMailId.Clear();
            foreach (var obj in itemsObjList)
            {
                GameObject.DestroyImmediate(obj.gameObject);
            }
            itemsObjList.Clear();
            m_allMailId.Clear();
            finalLastMailId.Clear();
        }
    }
}
