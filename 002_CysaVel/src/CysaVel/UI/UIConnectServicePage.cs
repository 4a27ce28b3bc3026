using CysaVel.PB;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// Customer-service page that fills fixed captions and the contact numbers shown beside them.
    /// </summary>
    public class UIConnectServicePage : UIPage
    {
        public List<UILabel> m_fixLabels;
        public List<UILabel> m_qqAndTel;

        protected override void DoOpen()
        {
            this.InitPage();
            base.DoOpen();
        }

        private void InitPage()
        {
            string[] captionKeys = new string[]
            {
                "serqunQQ",
                "serqunQQ",
                "serqunQQ",
                "return"
            };
            // captionKeys has four keys, so more than four caption labels would throw; each caption is
            // formatted with its own index as {0}.
            for (int i = 0; i < this.m_fixLabels.Count; i++)
            {
                UILabel label = this.m_fixLabels[i];
                label.text = string.Format(LanguageManager.Instance.GetText("SetUp", captionKeys[i]), i);
            }
            string[] contacts = new string[]
            {
                "100000001",
                "100000002",
                "100000002"
            };
            // Labels are filled in list order from contacts, so at most three contact labels are
            // supported.
            for (int j = 0; j < this.m_qqAndTel.Count; j++)
            {
                UILabel label = this.m_qqAndTel[j];
                label.text = contacts[j];
            }
        }

    }
}
