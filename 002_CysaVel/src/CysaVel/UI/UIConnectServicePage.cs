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
            string[] array = new string[]
            {
                "serqunQQ",
                "serqunQQ",
                "serqunQQ",
                "return"
            };
            // array has four keys, so more than four caption labels would throw; each caption is
            // formatted with its own index as {0}.
            for (int i = 0; i < this.m_fixLabels.Count; i++)
            {
                UILabel uILabel = this.m_fixLabels[i];
                uILabel.text = string.Format(LanguageManager.Instance.GetText("SetUp", array[i]), i);
            }
            string[] array2 = new string[]
            {
                "100000001",
                "100000002",
                "100000002"
            };
            // Labels are filled in list order from array2, so at most three contact labels are
            // supported.
            for (int j = 0; j < this.m_qqAndTel.Count; j++)
            {
                UILabel uILabel2 = this.m_qqAndTel[j];
                uILabel2.text = array2[j];
            }
        }

    }
}
