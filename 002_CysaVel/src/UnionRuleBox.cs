/*
 * On open, fills the union rules page with the localized explanation text and the OK button
 * caption.
 */
using CysaVel.UI;

public class UnionRuleBox : UIPage
{
    public UILabel m_content;
    public UILabel BtnLab;

    protected override void DoOpen()
    {
        base.DoOpen();
        Init();
    }

    void Init()
    {
        BtnLab.text = LanguageManager.Instance.GetText("common", "OK");
        m_content.text = LanguageManager.Instance.GetText("union", "unionexplain");
    }
}
