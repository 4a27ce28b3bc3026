 /*
  * Offers batch opening of extra rewards on every listed floor at once. Init rebuilds one
  * UIFourHolesHideBoxCell per floor and labels the four batch buttons with their open counts and
  * total ruby prices. Each button click passes its count to IsCanOpen, which refuses if any floor
  * has fewer opens left than asked or if the total price exceeds the player's rubies. If IsCanOpen
  * agrees, the click asks BreakThroughManager for a sweep open. OnOpenCallBack rebuilds the panel
  * from the manager's sweep info and shows any rewards returned.
  */
 using System.Collections.Generic;
 using UnityEngine;
 
 namespace CysaVel.UI
 {
     public class UIFourHolesHideBoxInfo : MonoBehaviour
     {
         public UIScrollView m_scrollView;
         public UIGrid m_Grid;
         /// <summary>
         /// Both lists are indexed 0 to 3 in InitText, so each must hold at least four labels,
         /// matched in order to the counts 1, 2, 5 and 10.
         /// </summary>
         public List<UILabel> m_CostRubyNumLbs;
         public List<UILabel> m_OpenBtnLbs;
         /// <summary>
         /// Open counts for the four batch buttons, in button order.
         /// </summary>
         private const int ALL_OPEN_TIME_1 = 1;
         private const int ALL_OPEN_TIME_2 = 2;
         private const int ALL_OPEN_TIME_3 = 5;
         private const int ALL_OPEN_TIME_4 = 10;
         private const int ALL_CAN_OPEN_TIME = 4;
         private List<BreakThroughLevel_GetReward> m_Levels;
         public void Init(List<BreakThroughLevel_GetReward> breakThrough)
         {
             // m_Levels is kept because AllOpenCostRuby and IsCanOpen read it after Init.
             m_Levels = breakThrough;
             // Old rows are cleared, so Refresh can call Init again without duplicating them.
             UITools.CleanParentChlid(m_Grid.gameObject);
             for (int i = 0; i < breakThrough.Count; i++)
             {
                 GameObject levels = UITools.CreatObj("UI/Pages/FourHoles/UIFourHolesHideBoxCell");
                 UIFourHolesHideBoxCell cell = levels.GetComponent<UIFourHolesHideBoxCell>();
                 cell.Init(breakThrough[i]);
                 UITools.AddChild(levels, m_Grid.gameObject);
             }
             m_Grid.enabled = true;
             m_Grid.Reposition();
             // InitText runs after m_Levels is set, because the prices it shows depend on it.
             InitText();
         }
 
         private void InitText()
         {
             m_OpenBtnLbs[0].text = string.Format(LanguageManager.Instance.GetText("breakThrough", "allOpenTime"), ALL_OPEN_TIME_1);
             m_OpenBtnLbs[1].text = string.Format(LanguageManager.Instance.GetText("breakThrough", "allOpenTime"), ALL_OPEN_TIME_2);
             m_OpenBtnLbs[2].text = string.Format(LanguageManager.Instance.GetText("breakThrough", "allOpenTime"), ALL_OPEN_TIME_3);
             m_OpenBtnLbs[3].text = string.Format(LanguageManager.Instance.GetText("breakThrough", "allOpenTime"), ALL_OPEN_TIME_4);
             m_CostRubyNumLbs[0].text = AllOpenCostRuby(ALL_OPEN_TIME_1).ToString();
             m_CostRubyNumLbs[1].text = AllOpenCostRuby(ALL_OPEN_TIME_2).ToString();
             m_CostRubyNumLbs[2].text = AllOpenCostRuby(ALL_OPEN_TIME_3).ToString();
             m_CostRubyNumLbs[3].text = AllOpenCostRuby(ALL_OPEN_TIME_4).ToString();
         }
         
         /// <summary>
         /// 刷新一键开启界面
         /// </summary>
         public void Refresh(List<BreakThroughLevel_GetReward> breakThrough)
         {
             // Rebuilds every row and the button prices from the new floor list.
             Init(breakThrough);
         }
         /// <summary>
         /// 一键开启需要的钻石
         /// </summary>
         private int AllOpenCostRuby(int time)
         {
             // Sums the per-open price over every floor. Opens whose index passes the maximum are
             // skipped. For example, with 1 of 3 opened and time 3, only indices 2 and 3 are priced,
             // because index 4 fails the "<= max" test.
             int cost = 0;
             for (int i = 0; i < m_Levels.Count; i++)
             {
                 for (int j = 1; j <= time; j++)
                 {
                     if (m_Levels[i].HaveRandRewardCount + j <= m_Levels[i].RandRewardMaxCount)
                     {
                         cost += m_Levels[i].GetRandRewardCostRuby(m_Levels[i].HaveRandRewardCount + j);
                     }
                 }
             }
             return cost;
         }
         /// <summary>
         /// 判断是否能够开启
         /// </summary>
        private bool IsCanOpen(int time)
         {
             // The total is computed first, but the remaining-opens check runs before the ruby
             // check, so a short floor gets its own message even when rubies would suffice.
             int cost = AllOpenCostRuby(time);
             for (int i = 0; i < m_Levels.Count; i++)
             {
                 // Every floor needs at least time opens left; for example, a floor with max 10
                 // and 8 opened fails a request for 5.
                 if (m_Levels[i].RandRewardMaxCount - m_Levels[i].HaveRandRewardCount < time)
                 {
                     BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "allOpenTimeNotEnough"));
                     return false;              
                 }
             }
             if (cost > UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby))
             {
                 BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
                 return false;
             }
             return true;
         }
         /// <summary>
         /// 一键开启一次
         /// </summary>
         public void OnClickAllOpenOne()
         {
            // Each batch button follows the same pattern with its own count: check with IsCanOpen,
            // then request the sweep open.
            if (IsCanOpen(ALL_OPEN_TIME_1))
         {
             BreakThroughManager.Instance.SweepOpenExtraReward(ALL_OPEN_TIME_1, OnOpenCallBack);
         }
         }
         /// <summary>
         /// 一键开启两次
         /// </summary>
        public void OnClickAllOpenTwo()
         {
            if (IsCanOpen(ALL_OPEN_TIME_2))
         {
             BreakThroughManager.Instance.SweepOpenExtraReward(ALL_OPEN_TIME_2, OnOpenCallBack);
         }
         }
         /// <summary>
         /// 一键开启五次
         /// </summary>
        public void OnClickAllOpenFive()
         {
            if (IsCanOpen(ALL_OPEN_TIME_3))
         {
             BreakThroughManager.Instance.SweepOpenExtraReward(ALL_OPEN_TIME_3, OnOpenCallBack);
         }
         }
         /// <summary>
         /// 一键开启10次
         /// </summary>
         public void OnClickAllOpenTen()
         {
             if (IsCanOpen(ALL_OPEN_TIME_4))
             {
                 BreakThroughManager.Instance.SweepOpenExtraReward(ALL_OPEN_TIME_4, OnOpenCallBack);
             }
         }
         /// <summary>
          /// 开启全部的回调
          /// </summary>
         public void OnOpenCallBack(int errorCode, object extraObj, object customObj)
         {
             if (errorCode == 0)
             {
                 // The panel is rebuilt from SweepInfo.RandRewardLevels, so counts and prices
                 // reflect the opens just made.
                 Refresh(BreakThroughManager.Instance.CurInfo.SweepInfo.RandRewardLevels);
                 List<Reward> rewards = extraObj as List<Reward>;
                 // The reward window appears only for a non-empty list.
                 if (rewards.Count > 0)
                 {
                     BoxManager.intance.CreatGetRewardPage(rewards);
                 }
             }
         }
     }
 
 }
