 /*
  * Lists the player's team heroes as choose-hero cells for buying a buff on one hero. DoOpen reads
  * the purchase kind from the page options. InitBuffEffectWay must be called before Init so that
  * each new cell gets the right effect way, and Init builds one cell per team hero that has both
  * current and maximum stats. After a successful purchase a cell calls
  * CallChooseHeroBuyBuffCallBack. That method runs the callback given through
  * SetChooseHeroBuyBuffCallBack, rebuilds the list from BreakThroughManager's current info, and
  * then hides every cell's choose button.
  */
 using System.Collections.Generic;
 using UnityEngine;
 using LitJson;
 
 namespace CysaVel.UI
 {
     public class UIFourHolesChooseHeroPage : UIPage
     {
         public UILabel m_TitleLb;
         public UIScrollView m_ScrollView;
         public UIGrid m_Grid;
         public UILabel m_HeroLimit;
         private UIHolesBuffCell.BuffBuyType m_Type;
         private UIFourHolesChooseHeroCell.BuffEfectWay m_BuffEffectWay;
         private Void_Bool m_HeroBuyBuffCallBack;
         private int m_buffIndex;
         private int m_buffLevel;
         protected override void DoOpen()
         {
             base.DoOpen();
             // The type option is parsed only when some options exist; with none, m_Type keeps its
             // earlier or default value. int.Parse throws if the value is not an integer.
             if (m_options.Count != 0)
             {
                 m_Type = (UIHolesBuffCell.BuffBuyType)int.Parse(m_options["type"]);
             }
         }
 
         public void InitBuffEffectWay(UIFourHolesChooseHeroCell.BuffEfectWay effWay)
         {
             m_BuffEffectWay = effWay;
         }
         public void Init(int buffIndex, Dictionary<int, int> team, Dictionary<int, SimpleHeroProp> curProp, 
             Dictionary<int, SimpleHeroProp> maxProp,int buffLevel = 0)
         {
             m_buffIndex = buffIndex;
             m_buffLevel = buffLevel;
             m_TitleLb.text = LanguageManager.Instance.GetText("breakThrough", "chooseHero");
             // The level threshold 10 is fixed in code and inserted into the localized format
             // string.
             m_HeroLimit.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "lvHigherThanSomeCanBattle"), 10);
             // Existing cells are removed first, so UpdatePage can call Init again without
             // duplicating rows.
             UITools.CleanParentChlid(m_Grid.gameObject);
             foreach (var t in team)
             {
                 // The values of team are hero ids; its keys are not read.
                 int heroId = t.Value;
                 SimpleHeroProp cur = null;
                 SimpleHeroProp max = null;
                 Hero tempHero = UserManager.Instance.CurPlayer.GetHero(heroId);
                 // Both stat maps are scanned linearly for the hero id, and a hero missing from
                 // either map is skipped by the check below.
                 foreach (var c in curProp)
                 {
                     if (c.Key == heroId)
                     {
                         cur = c.Value;
                     }
                 }
                 foreach (var m in maxProp)
                 {
                     if (m.Key == heroId)
                     {
                         max = m.Value;
                     }
                 }
                 if(max == null || cur == null)
                     continue;
                 GameObject heroChoose = UITools.CreatObj("UI/Pages/FourHoles/UIFourHolesChooseHeroCell");
                 UIFourHolesChooseHeroCell heroChooseCell = heroChoose.GetComponent<UIFourHolesChooseHeroCell>();
                 // If the prefab has no cell component, the object is still added to the grid but
                 // stays uninitialized.
                 if (heroChooseCell)
                 {
                     heroChooseCell.Init(buffIndex, tempHero, cur, max, buffLevel);
                     heroChooseCell.InitBuyType(m_Type);
                     heroChooseCell.BuffEffectHeroWay = m_BuffEffectWay;
                 }
                 UITools.AddChild(heroChoose, m_Grid.gameObject);
             }
             // Enabling the grid and repositioning lays out the newly added children.
             m_Grid.enabled = true;
             m_Grid.Reposition();
         }
 
         /// <summary>
         /// 隐藏掉所有头像下面的购买按钮
         /// </summary>
         /// <param name="isHide">是否隐藏</param>
         private void HideAllChildrenChooseBuyBtn(bool isHide)
         {
             // Only true hides the buttons; false leaves them as they are.
             if (isHide)
             {
                 for (int i = 0; i < m_Grid.transform.childCount; i++)
                 {
                     Transform chooseHero = m_Grid.GetChild(i);
                     UIFourHolesChooseHeroCell cell = chooseHero.GetComponent<UIFourHolesChooseHeroCell>();
                     if (cell != null)
                     {
                         cell.HideChooseBuyBtn();
                     }
                 }
             }
         }
         /// <summary>
         /// 设置一个回调方法用来 调用购买buff之后的回调
         /// </summary>
         public void SetChooseHeroBuyBuffCallBack(Void_Bool callBack)
         {
             m_HeroBuyBuffCallBack = callBack;
         }
 
         public void CallChooseHeroBuyBuffCallBack(bool isBuy)
         {
             // SetChooseHeroBuyBuffCallBack must have been called first, because the delegate is
             // invoked directly. The buttons are hidden after UpdatePage rebuilds the list, so it
             // is the new cells that lose them.
             m_HeroBuyBuffCallBack(isBuy);
             UpdatePage();
             HideAllChildrenChooseBuyBtn(isBuy);
         }
 
         public void UpdatePage()
         {
             BreakThroughInfo info = BreakThroughManager.Instance.CurInfo;
             // The stored buff index and level are reused, so the rebuilt list targets the same
             // buff.
             Init(m_buffIndex,info.Team, info.CurHeroProp, info.MaxHeroProp, m_buffLevel);
         }
     }
 
 }
