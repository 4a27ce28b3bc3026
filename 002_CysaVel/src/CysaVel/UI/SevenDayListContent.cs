/*
 * Shows one task row of the seven-day page: its colored description, a row of reward icons, and
 * one of three states (go, claim or claimed). SevenDayPage calls Init with the row's data and a
 * state taken from its id lists, and it sets m_update. The go button leads through JumpToOther to
 * a page picked by the row's target type. The claim button sends the claim through
 * SevenDayManager. On success it shows the rewards, switches the row to claimed and calls m_update
 * with the cell id so the page can refresh its red dots.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class SevenDayListContent : MonoBehaviour
    {
        public UILabel m_title;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_getBtn;
        public UILabel m_getBtnLab;
        public GameObject m_goBtn;
        public UILabel m_goBtnLab;
        public GameObject m_okPic;
        public delegate void CallBack(int cellId);
        /// <summary>
        /// Set by the owning page and called with the cell id after a successful claim.
        /// </summary>
        public CallBack m_update;

        int m_btnType;
        int m_cellId;
        int m_jumpType;
        int target;

        public void Init(SevenDayManager.SevenDayCellInfo info, int btnFlag, UIScrollView scroll)
        {
            m_cellId = info.m_cellId;
            // The description is wrapped in an NGUI color tag, so the text of des is shown in that
            // color.
            m_title.text = "[4c230e]" + info.des + "[-]";
            // Only target1 is kept, and JumpToOther passes it to the battle page for target types
            // 2 and 3.
            target = info.target1;
            for (int i = 0; i < info.m_items.Count; i++)
            {
                Reward reward = info.m_items[i];
                ItemIcon itemIcon = IconFact.CreateRewardItemIcon(reward);
                GameObject item = itemIcon.gameObject;
                UITools.AddChild(item, m_grid.gameObject);
                itemIcon.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                // Rewards with ClassId 2 get their name colored by the quality of the goods model
                // looked up by ObjId.
                if (reward.ClassId == 2)
                {
                    string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
                    itemIcon.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(reward));
                }
                itemIcon.SetNameShow(false);
                itemIcon.EnableCollider = true;
                // Two drag forwarders are added, one bound to the outer list passed in and one to
                // this row's own reward scroll, so a drag that starts on an icon is passed to both
                // scroll views.
                itemIcon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = scroll;
                itemIcon.transform.gameObject.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                itemIcon.SetShowGoodsTip();
            }
            m_goBtnLab.text = LanguageManager.Instance.GetText("common", "Go");
            m_getBtnLab.text = LanguageManager.Instance.GetText("activity", "get");
            // Layout is reset after all icons are added, so the grid places them and the reward
            // scroll starts at its origin.
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
            m_goBtn.gameObject.SetActive(true);
            m_jumpType = info.m_type;
            // SetBtn hides all three controls first, so the state given here decides what stays
            // visible.
            SetBtnType(btnFlag);
        }

        public void SetBtnType(int type)
        {
            m_btnType = type;
            SetBtn(m_btnType);
        }
        /// <summary>
        /// 0 转至 1 领取 2 已领取
        /// </summary>
        /// <param name="type"></param>
        public void SetBtn(int type)
        {
            // All three controls are hidden first, so a type outside 0 to 2 leaves the row with
            // none of them shown.
            m_goBtn.SetActive(false);
            m_getBtn.SetActive(false);
            m_okPic.SetActive(false);
            switch (type)
            {
                case 0:
                    m_goBtn.SetActive(true);
                    break;
                case 1:
                    m_getBtn.SetActive(true);
                    break;
                case 2:
                    m_okPic.SetActive(true);
                    break;
            }
        }
        /// <summary>
        /// 前往其他界面
        /// </summary>
        public void JumpToOther()
        {
            // m_jumpType is the row's target type. Each case opens a page only if its module is
            // unlocked, and types with no case do nothing.
            switch (m_jumpType)
            {
                case 1:
                    // Types 1 to 3 also require that the main player is not in battle, and type 1
                    // also needs the task module unlocked.
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.FUBEN) && !SceneManager.Instance.IsMainPlayerInBattling
                        && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TASK))
                    {
                        UIPageManager.Instance.OpenPage("Task/UITaskPage", "type=6", true);
                    }
                    break;
                case 2:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.FUBEN) && !SceneManager.Instance.IsMainPlayerInBattling)
                    {
                        UIPageNeedOpenManager.OpenTaskBattlePage(target);
                    }
                    break;
                case 3:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.FUBEN) && !SceneManager.Instance.IsMainPlayerInBattling)
                    {
                        UIPageNeedOpenManager.OpenTaskBattlePage(target);
                    }
                    break;
                case 4:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_BREAK))
                    {
                        // The query string picks the captain hero and the view. For example,
                        // captain id 7 gives heroid=7&&showType=2.
                        string str = "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=2";
                        ZhenRongMainPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", str,true) as ZhenRongMainPage;
                    }
                    break;
                case 5:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_STAR))
                    {
                         string str = "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=3";
                        ZhenRongMainPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", str,true) as ZhenRongMainPage;
                    }
                    break;
                case 6:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_EQUIP))
                    {
                        string str = "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=4";
                        ZhenRongMainPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", str, true) as ZhenRongMainPage;
                    }
                    break;
                case 7:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_EQUIP_STAR_UP))
                    {
                        string str = "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=4";
                        ZhenRongMainPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", str, true) as ZhenRongMainPage;
                    }
                    break;
                case 8:
                     if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.ARENA))
                     {
                         UIPageManager.Instance.OpenPage("Arena/UIArenaMainPage", string.Empty, true);
                     }
                    break;
                case 9:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.ARENA))
                    {
                        UIPageManager.Instance.OpenPage("Arena/UIArenaMainPage", string.Empty, true);
                    }
                    break;
                case 10:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.BREAK_THROUGH))
                    {
                        UIFourHolesMainPage.OpenBreakThroughMainPage();
                    }
                    break;
                case 11:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.BREAK_THROUGH))
                    {
                        UIFourHolesMainPage.OpenBreakThroughMainPage();
                    }
                    break;
            }
        }
        /// <summary>
        /// 领取奖励
        /// </summary>
        public void OnClickGet()
        {
            // The result comes back through GetCallBack, and customData is left null.
            SevenDayManager.Instance().GetReward(m_cellId, GetCallBack);
        }

        public void GetCallBack(int errorCode, object extraObj, object customObj)
        {
            // A nonzero errorCode leaves the row unchanged.
            if (errorCode == 0)
            {
                List<CysaVel.PB.SingleObject> getGoodsObj = extraObj as List<CysaVel.PB.SingleObject>;
                List<Reward> items = new List<Reward>();
                foreach (var item in getGoodsObj)
                {
                    // Each server item is converted to the Reward type with the same class id,
                    // object id and count.
                    items.Add(new Reward(item.classId, item.objId, item.valNum));
                }
               BoxManager.intance.CreatGetRewardPage(items);

                m_getBtn.SetActive(false);
                m_okPic.SetActive(true);
                // m_update is null unless the owning page assigned it. When assigned, the page
                // records the claim and refreshes its red dots.
                if (m_update != null)
                {
                    m_update(m_cellId);
                }
            }
        }
    }
}
