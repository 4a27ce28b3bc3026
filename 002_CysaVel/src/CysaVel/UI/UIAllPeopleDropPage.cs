/*
 * Shows the all-players drop activity page: today's coin limit, special drop icons on the left and
 * a list of other players' reward records on the right. OpenAllDropPage first requests the on-hook
 * activity info and opens the page only when the request reports success. On open, Init rebuilds
 * both grids from ActivityManager.OnHookInfo and sets every label from localised text.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIAllPeopleDropPage : UIPage
    {
        public UILabel m_leftTitle1;
        public UILabel m_leftTitle2;
        public UILabel m_leftTip1;
        public UILabel m_leftTip2;
        public UILabel m_leftTip3;
        public UILabel m_rightTitle;
        public UILabel m_coinLimitLb;
        public UIGrid m_leftGrid;
        public UIGrid m_rightGrid;
        public GameObject m_broadCastPref;

        /// <summary>
        /// The page opens only when the callback's first argument is 0. Any other result leaves it
        /// closed and shows nothing.
        /// </summary>
        public static void OpenAllDropPage()
        {
            ActivityManager.Instance.GetOnHookActivityInfo(
                (suc, obj1, obj2) =>
                {
                    if (suc == 0)
                    {
                        UIPageManager.Instance.OpenPage("AllPeopleDrop/UIAllPeopleDropPage", string.Empty, true);
                    }
                }
                , null);
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        private void Init()
        {
            ActivityManager.OnHookActivityInfo oHookInfo = ActivityManager.Instance.OnHookInfo;
            m_leftTitle1.text = LanguageManager.Instance.GetText("allDrop", "todayCoinLimit");
            m_leftTitle2.text = LanguageManager.Instance.GetText("allDrop", "specialDropShow");
            m_leftTip1.text = LanguageManager.Instance.GetText("allDrop", "todayCoinLimitTip");
            m_leftTip2.text = LanguageManager.Instance.GetText("allDrop", "specialDropShowTip");
            m_leftTip3.text = LanguageManager.Instance.GetText("allDrop", "upIsPart");
            m_rightTitle.text = LanguageManager.Instance.GetText("allDrop", "cgrtltGet");
            // Shown as remaining over limit, so 300 left of a 1000 limit reads "300/1000".
            m_coinLimitLb.text = oHookInfo.m_leftGold.ToString() + "/" + oHookInfo.m_limitGold.ToString();

            float scale = 0.7f;
            // The grid is emptied first so that reopening the page does not stack icons from an
            // earlier open.
            UITools.CleanParentChlid(m_leftGrid.gameObject);
            for (int i = 0; i < oHookInfo.m_dropLists.Count;i++)
            {
                ItemIcon item = IconFact.CreateItemIcon(oHookInfo.m_dropLists[i], false);
                item.SetShowGoodsTip();
                UITools.AddChildAutoDepth(item.gameObject, m_leftGrid.GetComponent<UIWidget>());
                // Set after the icon is parented, so each icon is drawn at 70% of its prefab size.
                item.transform.localScale = new Vector3(scale, scale, scale);
            }
            // Reposition runs after all children are added, so the grid lays out the full set in
            // one pass.
            m_leftGrid.Reposition();

            UITools.CleanParentChlid(m_rightGrid.gameObject);
            foreach (RewardRecord record in oHookInfo.m_rewardRecordList)
            {
                Reward re = new Reward(record.reward.classId, record.reward.objId,record.reward.number);
                GameObject go = UITools.CreatObj(m_broadCastPref);
                string rewardStr = UICommon.GetItemNameAndColor(re);
                // The localised format takes the player name, the VIP level and the reward text in
                // that order. The reward text is the coloured item name followed by "*" and the
                // count.
                go.GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetText("activity", "alldropRecordForm"), record.playerName, record.vip, rewardStr + "*" + record.reward.number.ToString());
                UITools.AddChild(go, m_rightGrid.gameObject);
            }
            m_rightGrid.Reposition();
        }
    }
}
