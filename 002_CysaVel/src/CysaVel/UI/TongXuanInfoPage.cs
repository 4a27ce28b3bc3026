/*
 * Info page for one TongXuan entry, opened with the string options heroid, tongXuanId and
 * isMaxLevel. DoOpen parses these options, fetches the entry and passes it to InitInfo, which
 * fills two titles and two descriptions. At max level the lower text shows the entry's current
 * attribute; otherwise it shows the unlock condition. Missing ids default to 0.
 */
using UnityEngine;
using System.Text;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class TongXuanInfoPage : UIPage
    {
        /// <summary>
        /// 经验界面标题
        /// </summary>
        public UILabel m_tongXuanExpTitle;

        public UILabel m_tongXuanLockTitle;

        public UILabel m_tongXuanExpDecs;

        public UILabel m_tongXuanLockDecs;

        /// <summary>
        /// 是否是满级
        /// </summary>
        private bool m_isMaxLevel;

        protected override void DoOpen()
        {
            base.DoOpen();
            int heroId = 0;
            int tongXuanId = 0;
            if (m_options.ContainsKey("heroid"))
            {
                heroId = int.Parse(m_options["heroid"]);
            }
            if (m_options.ContainsKey("tongXuanId"))
            {
                tongXuanId = int.Parse(m_options["tongXuanId"]);
            }
            if (m_options.ContainsKey("isMaxLevel"))
            {
                // Only the value 1 means max level; any other number means not.
                m_isMaxLevel = int.Parse(m_options["isMaxLevel"]) == 1 ? true : false;
            }
            TongXuan tongXuan = TongXuanManager.Instance.GetTongXuan(heroId, tongXuanId);
            InitInfo(tongXuan);
        }

        private void InitInfo(TongXuan tongXuan)
        {
            // Both titles are set before the null checks, so they appear even when the entry is
            // missing. Each early return leaves the remaining labels with their previous text.
            m_tongXuanExpTitle.text = LanguageManager.Instance.GetText("TongXuan", "tongxuanexptitle");
            if (m_isMaxLevel)
            {
                m_tongXuanLockTitle.text = LanguageManager.Instance.GetText("TongXuan", "tongxuanshuxing");
            }
            else
            {
                m_tongXuanLockTitle.text = LanguageManager.Instance.GetText("TongXuan", "tongxuanlock");
            }
            if (m_isMaxLevel)
            {
                if (tongXuan == null) return;
                if (tongXuan.Model == null) return;
                // The description is wrapped in an NGUI colour tag, with the max-level text on a
                // new line after it.
                m_tongXuanExpDecs.text = string.Format("{0}{1}{2}{3}{4}", "[a6beda]", tongXuan.Model.desc, "[-]", "\n",
                    LanguageManager.Instance.GetText("TongXuan", "maxLevel"));
                if (tongXuan.TongXuanSubTypeModel == null) return;
                DictTongxuanLevelUpInfo.Model levleUpInfo = tongXuan.TongXuanLevelUpInfoModel;
                if (levleUpInfo == null) return;
                // Takes the entry's attribute of the type named by its level-up info model.
                Attribute lastAtr = tongXuan.GetAttribute((AttributeEnum)levleUpInfo.attrType);
                StringBuilder bulider = new StringBuilder();
                // Builds, inside one colour tag: the sub-type name, a space, the level caption and
                // level number, a space, then the attribute text, its sign and its value.
                bulider.Append("[a6beda]");
                bulider.Append(tongXuan.TongXuanSubTypeModel.name);
                bulider.Append(" ");
                bulider.Append(LanguageManager.Instance.GetText("TongXuan", "tongXuanLevel"));
                bulider.Append(tongXuan.Level.ToString());
                bulider.Append(" ");
                bulider.Append(lastAtr.Text);
                bulider.Append(lastAtr.SymbolAddOrSub);
                bulider.Append(lastAtr.ValueString);
                bulider.Append("[-]");
                m_tongXuanLockDecs.text = bulider.ToString();
            }
            else
            {
                if (tongXuan == null) return;
                if (tongXuan.Model == null) return;
                m_tongXuanExpDecs.text = string.Format("{0}{1}{2}", "[a6beda]", tongXuan.Model.desc, "[-]");
                if (tongXuan.LevelUnlockModel == null) return;
                // The unlock text is produced by TongXuanManager from the entry's
                // LevelUnlockModel.
                m_tongXuanLockDecs.text = string.Format("{0}{1}{2}", "[a6beda]", TongXuanManager.Instance.GetUnlockDecs(tongXuan.LevelUnlockModel), "[-]");
            }
        }

        public override void DoClose()
        {
            base.DoClose();
        }
    }
}
