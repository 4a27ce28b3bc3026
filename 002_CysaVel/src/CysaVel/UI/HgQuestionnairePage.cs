/*
 * Attention page inviting the player to a questionnaire. Opening fills the description and both
 * button labels from the common language table. Agreeing opens BoxManager's questionnaire URL with
 * Application.OpenURL and then closes the page.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HgQuestionnairePage : UIAttentionPage
    {
        public UILabel m_decs;
        public UILabel m_lbtnLb;
        public UILabel m_rbtnLb;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        void Init()
        {
            m_decs.text = LanguageManager.Instance.GetText("common","QuestionDecs");
            m_lbtnLb.text = LanguageManager.Instance.GetText("common", "join");
            m_rbtnLb.text = LanguageManager.Instance.GetText("common", "cancel");
        }

        public void OnClickAgree()
        {
            // The URL is logged as a warning before it is opened.
            LogFact.Inst().LogWarning("QuesUrl :" + BoxManager.intance.QuesUrl);
            Application.OpenURL(BoxManager.intance.QuesUrl);
            Close();
        }

        public override void DoClose()
        {
            base.DoClose();
        }
    }
}
