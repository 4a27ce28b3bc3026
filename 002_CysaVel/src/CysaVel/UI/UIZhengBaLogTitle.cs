/*
 * Sets a round title label by formatting the localized "matchTitle" text with a localized numeral
 * chosen by the fight type's integer value. The seven numeral texts are loaded once, when the
 * class is first used. The lookup uses the value minus one, so values 1 to 7 are valid; for
 * example, 3 takes the third entry.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class UIZhengBaLogTitle : MonoBehaviour 
	{
		public UILabel   m_logTitle;
		private Battle.ChampionsFightType m_fightType;
        private static string[] m_ChineseNum = new string[]{ 
			LanguageManager.Instance.GetText("CommonCaptialTen","1"), 
			LanguageManager.Instance.GetText("CommonCaptialTen","2"), 
			LanguageManager.Instance.GetText("CommonCaptialTen","3"),
			LanguageManager.Instance.GetText("CommonCaptialTen","4"), 
			LanguageManager.Instance.GetText("CommonCaptialTen","5"),
			LanguageManager.Instance.GetText("CommonCaptialTen","6"),
			LanguageManager.Instance.GetText("CommonCaptialTen","7")};

		public void Init( Battle.ChampionsFightType type )
		{
			this.m_fightType = type;
			InitTitle();
		}
		
		private void InitTitle()
		{
            int index = (int)this.m_fightType;
            string numChar = m_ChineseNum[index - 1];
            m_logTitle.text = string.Format(LanguageManager.Instance.GetText("zhengba","matchTitle"), numChar);
		}
	}
}
