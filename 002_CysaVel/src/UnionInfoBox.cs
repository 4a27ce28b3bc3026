/*
 * Shows a read-only card for one union. It includes the icon, name, leader, rank, ID, member count
 * and notice, plus localized captions. The back button closes the page.
 */
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;


public class UnionInfoBox : UIPage
{
    public UISprite m_UnionIcon;//工会头像
    public UILabel m_UnionName;//工会名字
    public UILabel m_Owner;//工会会长
    public UILabel m_Rank;//工会排名
    public UILabel m_UnionId;//工会ID
    public UILabel m_Number;//工会人数
    public UILabel m_Notice;//工会宣言
    public UILabel m_OwnerLab;
    public UILabel m_UnionIdLab;
    public UILabel m_RankLab;
    public UILabel m_NumberLab;
    public UILabel m_btnLab;
    public void InitData(UnionManager.LookUnionInfoList info)
    {
        // The icon sprite name is a fixed prefix plus the union's icon ID, so each selectable icon
        // needs a matching atlas sprite.
        m_UnionIcon.spriteName = "banghui_icon_" + info.UnionIconId;
        m_UnionName.text = info.UnionName;
        m_Owner.text = info.ChairManName;
        m_Rank.text = info.Rank.ToString();
        m_UnionId.text = info.UnionId.ToString();
        // Shown as current over maximum; for example, 12 members of 30 gives "12/30".
        m_Number.text = info.MemberNum + "/" + info.MaxNum;
        m_Notice.text = info.UnionNotice;

        m_OwnerLab.text = LanguageManager.Instance.GetText("union", "owner");
        m_UnionIdLab.text = LanguageManager.Instance.GetText("union", "unionId");
        m_RankLab.text = LanguageManager.Instance.GetText("union", "infoRank");
        m_NumberLab.text = LanguageManager.Instance.GetText("union", "count");
        m_btnLab.text = LanguageManager.Instance.GetText("SetUp", "return");
    }

    public void BackBtnClick()
    {
        // Close is inherited from UIPage; it is the only action this page offers.
        Close();
    }
}
