/*
 * Battle result popup whose next and again buttons call delegates set by the opener. DoClose
 * clears both delegates, so the opener must assign them again each time the popup opens.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class UIFubenResultPage : UIPage
	{
        public UILabel m_NextBtnLab;
        public UILabel m_AgainBtnLab;

        public delegate void ClickNextBtnCall();
        public ClickNextBtnCall m_ClickNextBtnCll;

        public delegate void ClickAgainBtnCall();
        public ClickAgainBtnCall m_ClickAgainBtnCall;

		protected override void DoOpen ()
		{
			base.DoOpen ();
			Init ();
		}

        /// <summary>
        /// Labels are refreshed from the battle_result texts on every open.
        /// </summary>
        void Init()
        {
            m_NextBtnLab.text = LanguageManager.Instance.GetText("battle_result", "nextBattle");
            m_AgainBtnLab.text = LanguageManager.Instance.GetText("battle_result", "againBattle");
        }

        /// <summary>
        /// Does nothing if no delegate has been set.
        /// </summary>
        public void OnClickNextBtn()
        {
            if (m_ClickNextBtnCll != null)
            {
                m_ClickNextBtnCll();
            }
        }

        public void OnClickAgainBtn()
        {
            if (m_ClickAgainBtnCall != null)
            {
                m_ClickAgainBtnCall();
            }
        }

		public override void DoClose ()
		{
			base.DoClose();

            m_ClickNextBtnCll = null;
            m_ClickAgainBtnCall = null;
		}
	}
}
