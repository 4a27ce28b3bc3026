 /*
  * Shows one hero as a selectable row when a buff is bought for a single hero. Init stores the
  * hero, its current and maximum stats and the buff index and level, rebuilds the hero icon, then
  * calls InitText to fill the labels and bars. The owning page sets the purchase kind with
  * InitBuyType and the effect way through BuffEffectHeroWay, which decides whether the anger bar
  * or the MP bar is visible. A click on the choose button sends one purchase request to
  * BreakThroughManager, chosen by the purchase kind. A zero error code in the reply re-enables
  * clicks and asks the open choose-hero page to run its own callback and refresh.
  */
 using UnityEngine;
 using LitJson;
 
 namespace CysaVel.UI
 {
     public class UIFourHolesChooseHeroCell : MonoBehaviour
     {
         public UIWidget m_HeroWg;
         public UILabel m_HeroNameLb;
         public UILabel m_HeroHp;
         public UILabel m_HeroAnger;
         public UILabel m_HeroMp;
         public UISlider m_HpSlider;
         public UISlider m_AngerSlider;
         public UISlider m_MpSlider;
         public UILabel m_FightPower;
         public UILabel m_ChooseLb;
         public UISprite m_HeroCareer;
         public GameObject m_ChooseObj;
         
         public GameObject m_HpSliderLight;
         public GameObject m_AngerSliderLight;
         public GameObject m_MpSliderLight;
         
         private Hero m_Hero;
         private SimpleHeroProp m_CurProp;
         private SimpleHeroProp m_MaxProp;
         private int m_BuffIndex;
         private int m_buffLevel;
         private UIHolesBuffCell.BuffBuyType m_BuyType;
         private bool m_IsCanBuy = true;
         private BuffEfectWay m_BuffEffectHeroWay;
         
 
         /// <summary>
         /// Write-only. MP shows the MP bar and hides the anger bar, and NOMP does the reverse; any
         /// value outside these two is stored but leaves both bars as they were.
         /// </summary>
         public BuffEfectWay BuffEffectHeroWay
         {
             set
             {
                 m_BuffEffectHeroWay = value;
                 switch (m_BuffEffectHeroWay)
                 {
                     case BuffEfectWay.MP:
                         m_AngerSlider.gameObject.SetActive(false);
                         m_MpSlider.gameObject.SetActive(true);
                         break;
                     case BuffEfectWay.NOMP:
                         m_AngerSlider.gameObject.SetActive(true);
                         m_MpSlider.gameObject.SetActive(false);
                         break;
                 }
             }
         }
 
         public enum BuffEfectWay :int
         {
             MP, 
             NOMP,
         }
         
         public void Init(int buffIndex, Hero hero, SimpleHeroProp cur, SimpleHeroProp max, int buffLevel = 0)
         {
             // Any null argument returns at once, so the cell keeps whatever it showed before.
             if(hero == null || cur == null || max == null)
                return;
             m_FightPower.text = hero.FightPower.BreakThroughValue.ToString();
             m_BuffIndex = buffIndex;
             m_Hero = hero;
             m_HeroCareer.spriteName = UICommon.GetHeroTypeSprite(m_Hero.Model.careerId);
             // Old icon children are cleared first, so calling Init again on a reused cell still
             // leaves a single icon.
             UITools.CleanParentChlid(m_HeroWg.gameObject);
             HeroIcon icon = IconFact.CreateHeroIcon(m_Hero);
             icon.ShowInnerStar = true;
             icon.ShowLevel = true;
             UITools.AddChildAutoDepth(icon.gameObject, m_HeroWg);
             m_CurProp = cur;
             m_MaxProp = max;
             m_buffLevel = buffLevel;
             // InitText reads m_Hero, m_CurProp and m_MaxProp, so it must run after they are
             // assigned above.
             InitText();
         }
 
         public void InitText()
         {
             m_ChooseLb.text = LanguageManager.Instance.GetText("common", "chooseSpace");
             m_HeroNameLb.text = m_Hero.Model.name;
             // Values are truncated to int for display only; for example 75.9 of 120.0 shows as
             // 75/120.
             m_HeroHp.text = ((int)m_CurProp.HP).ToString() + "/" + ((int)m_MaxProp.HP).ToString();
             m_HeroAnger.text = ((int)m_CurProp.Anger).ToString() + "/" + ((int)m_MaxProp.Anger).ToString();
             m_HeroMp.text = ((int)m_CurProp.MP).ToString() + "/" + ((int)m_MaxProp.MP).ToString();
             // A zero maximum shows a full bar instead of dividing by zero; otherwise, for
             // example, 30 of 120 HP gives a fill of 0.25.
             m_HpSlider.value = m_MaxProp.HP == 0 ? 1 : (float) m_CurProp.HP / (float) m_MaxProp.HP;
             m_MpSlider.value = m_MaxProp.MP == 0 ? 1 : (float) m_CurProp.MP / (float) m_MaxProp.MP;
             m_AngerSlider.value = m_MaxProp.Anger == 0 ? 1 : (float) m_CurProp.Anger / (float) m_MaxProp.Anger;
             // The glow object beside each bar is shown only while that bar's fill is above zero.
             m_HpSliderLight.SetActive(m_HpSlider.value > 0);
             m_MpSliderLight.SetActive(m_MpSlider.value > 0);
             m_AngerSliderLight.SetActive(m_AngerSlider.value > 0);
         }
 
         public void InitBuyType(UIHolesBuffCell.BuffBuyType type)
         {
             m_BuyType = type;
         }
 
         public void HideChooseBuyBtn()
         {
             m_ChooseObj.SetActive(false);
         }
 
         /// <summary>
         /// m_IsCanBuy blocks repeat clicks while a request is pending; it is set back to true only
         /// in the success branch of OnChooseHeroCallBack.
         /// </summary>
         public void OnClickChooseAddPropHero()
         {
             if (m_IsCanBuy)
             {
                 m_IsCanBuy = false;
                 switch (m_BuyType)
                 {
                     // BUFFLEVEL buys by buff index and hero id, SWEEPBUFF also passes the buff
                     // level, and any other kind sends no request.
                     case UIHolesBuffCell.BuffBuyType.BUFFLEVEL:
                         BreakThroughManager.Instance.BuyBuff(m_BuffIndex, m_Hero.Id, OnChooseHeroCallBack, null);
                         break;
                     case UIHolesBuffCell.BuffBuyType.SWEEPBUFF:
                         BreakThroughManager.Instance.SweepBuyBuff(m_buffLevel, m_Hero.Id, m_BuffIndex, OnChooseHeroCallBack, null);
                         break;
                     default:
                         break;
                 }
             }
         }
 
         public void OnChooseHeroCallBack(int errorCode, object extraObj, object customObj)
         {
             // A nonzero error code does nothing here.
             if (errorCode == 0)
             {
                 m_IsCanBuy = true;
                 // The page is looked up by path rather than held as a reference, and it is called
                 // only when it is found and is of the expected type.
                 UIPage page = UIPageManager.Instance.GetPage("FourHoles/UIFourHolesChooseHeroPage");
                 if (page)
                 {
                     UIFourHolesChooseHeroPage buffPage = page as UIFourHolesChooseHeroPage;
                     if (buffPage)
                     {
                         buffPage.CallChooseHeroBuyBuffCallBack(true);
                     }
                 }
             }
         }
     }
 }
