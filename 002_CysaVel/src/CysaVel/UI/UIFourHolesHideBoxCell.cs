 /*
  * Fills one row of the floor list in the batch-open panel. Init takes a reward floor and writes
  * its localized floor label, a fixed caption, and an opened count such as 3/5 from the floor's
  * current and maximum extra opens.
  */
 using UnityEngine;
 
 namespace CysaVel.UI
 {
     public class UIFourHolesHideBoxCell : MonoBehaviour
     {
         public UILabel m_HasOpenCountLb;
         public UILabel m_IndexLb;
         public UILabel m_countLb;
         public UIDragScrollView m_Drag;
 
         public GameObject m_shiguanGm;
         private GameObject m_shiguan;
         private BreakThroughLevel_GetReward m_CurLevel;
         
         public void Init(BreakThroughLevel_GetReward level)
         {
             m_CurLevel = level;
             m_IndexLb.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "layer"), m_CurLevel.Level);
             m_HasOpenCountLb.text = LanguageManager.Instance.GetText("breakThrough", "hadOpenTime");
             m_countLb.text = m_CurLevel.HaveRandRewardCount + "/" + m_CurLevel.RandRewardMaxCount;
         }
     }
 }
