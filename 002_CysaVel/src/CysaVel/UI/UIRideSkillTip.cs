/*
 * Fills the ride skill tip: it replaces the icon under m_TipWg with a new skill icon, writes the
 * name, kind and description, then grows both backgrounds by how far the description label's
 * height exceeds 18.
 */
using CysaVel;
using UnityEngine;

namespace CysaVel.UI
{
public class UIRideSkillTip : MonoBehaviour
{
    public UILabel m_TipTypeTitleLb;

    public UIWidget m_TipWg;
    public UILabel m_TipNameLb;
    public UILabel m_TipTypeLb;
    public UILabel m_TipDecsLb;

    public UIWidget m_TipBg;
    public UIWidget m_TipDecsBg;

    public void Init(RideSkill skill)
    {
        UITools.CleanParentChlid(m_TipWg.gameObject);
        SkillIcon si = IconFact.CreateSkillIcon(skill.Id, null, true, true);
        UITools.AddChildAutoDepth(si.gameObject, m_TipWg);

        m_TipNameLb.text = skill.Name;
        // m_TipTypeTitleLb ends up with the localised typeTitle text plus a colon; m_TipTypeLb
        // ends up with the kind description from the next line.
        m_TipTypeLb.text = m_TipTypeTitleLb.text = LanguageManager.Instance.GetText("tip", "typeTitle") + ":";
        m_TipTypeLb.text = UICommon.GetSkillKindDecs(skill.Kind);
        m_TipDecsLb.text = skill.Desc;

        // Example: a label height of 54 gives chzgd 36, so both backgrounds grow by 36; a label
        // shorter than 18 shrinks them. The change is relative, so each Init call applies it
        // again.
        int chzgd = m_TipDecsLb.height - 18;
        m_TipBg.height += chzgd;
        m_TipDecsBg.height += chzgd;
    }

    public void Release()
    {
        DestroyImmediate(gameObject);
    }
}
}
