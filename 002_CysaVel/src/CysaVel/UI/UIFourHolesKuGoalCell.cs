 /*
  * Fills one scoring row for a floor goal. The title inserts the given time into a localized
  * format. The base point and star bonus values from the given BreakThroughPointStar are each
  * shown beside a localized caption.
  */
 using UnityEngine;
 
 namespace CysaVel.UI
 {
     public class UIFourHolesKuGoalCell : MonoBehaviour
     {
         public UILabel m_Title;
         public UILabel m_JifenTitle;
         public UILabel m_JifenCount;
         public UILabel m_StarTitle;
         public UILabel m_StarCount;
         private BreakThroughPointStar m_StarInfo;
 
         public void Init(int time, BreakThroughPointStar starInfo)
         {
             m_Title.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "someSecToThrough"), time);
             // Each caption is a localized label followed by the localized colon symbol.
             m_StarTitle.text = LanguageManager.Instance.GetText("breakThrough", "starRate")
                + LanguageManager.Instance.GetText("symbol", ":");
             m_JifenTitle.text = LanguageManager.Instance.GetText("breakThrough", "basePoint")
                + LanguageManager.Instance.GetText("symbol", ":");;
             m_JifenCount.text = starInfo.BasePoint.ToString();
             m_StarCount.text = starInfo.StarPlus.ToString();
         }
     }
 }
