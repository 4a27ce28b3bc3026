/*
 * Fills a UI row for a received gold-type reward. objId 0 and 1 each select one of two localized
 * texts, and any other id leaves that text empty. The title label gets the localized get prefix.
 * The row label reads that prefix, the selected text and the number, with the mail-send text
 * appended when isEmailSend is true.
 */
using UnityEngine ;

namespace CysaVel.UI
{ 
	//物品信息条目
	public class DropGoldItem : MonoBehaviour
	{
        public UILabel m_goldItemTitleLab;
        public UILabel m_goldItemLab;
        public UISprite m_goldIconSpr;

		public DropGoldItem ()
		{
        }

        public void SetGoldItemInfo(int objId,int numVal,bool isEmailSend)
        {
            string _res = string.Empty;
            switch (objId)
            {
                case 0:
                    _res = LanguageManager.Instance.GetText("dropItem", "jingyan");
                    break;
                case 1:
                    _res = LanguageManager.Instance.GetText("dropItem", "tongbi");
                    break;
            }
         
            m_goldItemTitleLab.text = LanguageManager.Instance.GetText("dropItem", "huode"); 
            // Example: objId 1 with numVal 20 gives the prefix, the text for id 1 and 20, joined
            // without separators.
            m_goldItemLab.text = LanguageManager.Instance.GetText("dropItem", "huode") + _res + numVal;
            if (isEmailSend)
            {
                m_goldItemLab.text += " " + LanguageManager.Instance.GetText("dropItem", "emailSend");
            }
        }
    }
}
