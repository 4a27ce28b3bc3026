/*
 * Get-back list page. SetListInfo copies the server entries, builds one GetBackContent row per
 * entry that has selected items, and counts the rows in listCount. The count drops as rows are
 * claimed one by one. The two bulk buttons ask GetBackManager.OneKeyGet for a server-picked
 * selection and open the confirmation popup, which closes this page when it finishes. On close,
 * listCount decides how UserManager's get-back flags are set and whether the home page button
 * event is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class GetBackPage : UIPage
    {
        // 列表
        public UIScrollView m_scrollView;
        public UIGrid m_grid;

        public UILabel m_btmLabel;

        // 按钮文字
        public UILabel m_oneKeyBtnText;
        public UILabel m_diamondBtnText;

        public GameObject m_content;

        // 未领取任务数量
        int listCount = 0;

        List<RedemptionInfo> m_listInfo = new List<RedemptionInfo>();

        protected override void DoOpen () 
        {
            base.DoOpen();
        }

        /// <summary>
        /// Rows are built only here, not in DoOpen; they are added to m_grid without removing
        /// existing children.
        /// </summary>
        public void SetListInfo(List<RedemptionInfo> listInfo)
        {
            m_listInfo.Clear();
            m_listInfo.AddRange(listInfo);
            Init();
        }
            
        void Init()
        {
            listCount = 0;

            m_btmLabel.text = LanguageManager.Instance.GetText("getback", "btmText");
            m_oneKeyBtnText.text = LanguageManager.Instance.GetText("getback", "oneKeyGet");
            m_diamondBtnText.text = LanguageManager.Instance.GetText("getback", "bestGet");

            // Example: three entries, one of them with an empty selectedItem list, give two rows
            // and a listCount of 2.
            foreach (RedemptionInfo info in m_listInfo)
            {
                if (info.selectedItem == null || info.selectedItem.Count == 0)
                {
                    // 领取次数为0的任务不显示
                    continue;
                }

                GameObject content = GameObject.Instantiate(m_content) as GameObject;
                UITools.AddChild(content.gameObject, m_grid.gameObject);
                content.GetComponent<GetBackContent>().Init(info);
                content.GetComponent<GetBackContent>().m_updateList = RefreshPage;

                listCount++;
            }

            // 刷新
            m_scrollView.GetComponent<UIScrollView>().ResetPosition();
            m_grid.GetComponent<UIGrid>().Reposition();
            // 立即刷新grid
			m_grid.GetComponent<UIGrid>().repositionNow = true;

        }

        // 一键领取
        public void OnClickOneKeyBtn()
        {
            // When no rows are left the button sends no request.
            if (listCount > 0)
            {
                GetBackManager.Instance().OneKeyGet(0, OneKeyCallBack);
            }
        }

        /// <summary>
        /// The manager calls back only on success, with code 0; failures were already handled by
        /// LogicCommon.HandleNetError.
        /// </summary>
        public void OneKeyCallBack(int errorCode,object extraObj,object customObj)
        {
            if (errorCode == 0)
            {
                GetBackManager.OneKeyListInfo info = extraObj as GetBackManager.OneKeyListInfo;

                UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPopPage","type=" + 0, true);
                page.GetComponent<GetBackPopPage>().m_updateList = ClosePage;
                page.GetComponent<GetBackPopPage>().GetRewards(info.m_listInfo,info.cost, 0);
            }
        }

        // 最优领取
        public void OnClickDiamondBtn()
        {
            if (listCount > 0)
            {
                GetBackManager.Instance().OneKeyGet(1, DiamondCallBack);
            }
        }

        public void DiamondCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                GetBackManager.OneKeyListInfo info = extraObj as GetBackManager.OneKeyListInfo;

                UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPopPage", "type=" + 1, true);
                page.GetComponent<GetBackPopPage>().m_updateList = ClosePage;
                page.GetComponent<GetBackPopPage>().GetRewards(info.m_listInfo,info.cost, 1);
            }
        }

        /// <summary>
        /// Three outcomes. With no rows left, both flags are cleared and the home page event is
        /// sent. With rows left and RightGetBackFlag 0, that flag is set to 1, GetBackFlag is
        /// cleared, and the event is sent. With rows left and RightGetBackFlag already set, nothing
        /// changes.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();

            // 如果领取任务全部完毕 直接不弹出
            if (listCount <= 0)
            {
                UserManager.Instance.GetBackFlag = 0;
                UserManager.Instance.RightGetBackFlag = 0;

                SEvt_UI_HomePageGetBackBtn evt = new SEvt_UI_HomePageGetBackBtn();
                SceneEventManager.SendEvent(evt);
            }
            else
            {
                // 如果领取任务未结束 弹出下一个领取
                if (UserManager.Instance.RightGetBackFlag == 0)
                {
                    UserManager.Instance.GetBackFlag = 0;
                    UserManager.Instance.RightGetBackFlag = 1;

                    SEvt_UI_HomePageGetBackBtn evt = new SEvt_UI_HomePageGetBackBtn();
                    SceneEventManager.SendEvent(evt);
                }
            }
        }

        /// <summary>
        /// Called by a row after its single claim. For example, listCount 2 becomes 1, so a later
        /// close takes the rows-left branch of DoClose.
        /// </summary>
        public void RefreshPage()
        {
            listCount--;

            m_scrollView.GetComponent<UIScrollView>().ResetPosition();
            m_grid.GetComponent<UIGrid>().Reposition();
			m_grid.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// listCount is zeroed before Close so that DoClose, when it runs, takes the branch that
        /// clears both flags.
        /// </summary>
        public void ClosePage()
        {
            listCount = 0;
            UserManager.Instance.GetBackFlag = 0;
            Close();
        }
    }
}
