/*
 * Tooltip page for one chongxue entry of a hero. DoOpen reads the "chongxueid" and "heroid"
 * options and looks the entry up in ChongXueManager's dictionary for that hero. If the entry is
 * not found, the page stays unfilled. InitChongxue fills the explanation, the bonus description
 * and the unlock condition, and shows the lock section only while the entry is locked.
 */
namespace CysaVel.UI
{
    using UnityEngine;
    using System.Collections.Generic;
  

    public class ZhenRongChongxueInfo : UIPage
    {
        public GameObject m_Explain;

        public GameObject m_add;

        public GameObject m_lock;

        public UISprite m_bg;

        public UILabel m_expTitle;

        public UILabel m_addTitle;

        public UILabel m_lockTitle;

        public UILabel m_expDecs;

        public UILabel m_addDecs;

        public UILabel m_LockDecs;


        protected override void DoOpen()
        {
            base.DoOpen();
            int id = 0;
            int heroid = 0;
            // Both options must be present; if either is missing, both ids stay 0.
            if (this.m_options.ContainsKey("chongxueid") && this.m_options.ContainsKey("heroid"))
            {
                id = int.Parse(this.m_options["chongxueid"]);
                heroid = int.Parse(this.m_options["heroid"]);
            }
            Dictionary<int, ChongXue> xues = ChongXueManager.Instance.GetHeroXues(heroid);
            if (xues.ContainsKey(id))
            {
                this.InitChongxue(xues[id]);
            }

        }

        private void InitChongxue(ChongXue c)
        {
            if ((c == null))
            {
                return;
            }
            this.m_Explain.gameObject.SetActive(true);
            this.m_add.gameObject.SetActive(true);
            if (c.IsUnlock())
            {
                this.m_lock.gameObject.SetActive(false);
            }
            else
            {
                this.m_lock.gameObject.SetActive(true);
            }
            // The background height is fixed at 375 whether or not the lock section is visible.
            this.m_bg.height = 375;
            this.m_expTitle.text = LanguageManager.Instance.GetText("zhenRong", "chongxueexptitle");
            this.m_addTitle.text = LanguageManager.Instance.GetText("zhenRong", "chongxueaddtitle");
            this.m_lockTitle.text = LanguageManager.Instance.GetText("zhenRong", "chongxuelock");
            this.m_expDecs.text = "[a6beda]" + LanguageManager.Instance.GetText("zhenRong", "chongxueexp") + "[-]";
            this.m_addDecs.text = "[a6beda]" + c.GetDesc() + "[-]";
            // The unlock text is formatted with the quality limit minus one; for example, a limit
            // of 5 shows 4.
            this.m_LockDecs.text = "[a6beda]" + string.Format(LanguageManager.Instance.GetText("chongxue", "heroChongXueUnLockQualityLimit"), (c.GetHeroQualityLimit()) - 1) + "[-]";
        }

        
    }
}
