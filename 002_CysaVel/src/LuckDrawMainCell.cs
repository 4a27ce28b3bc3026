/*
 * Fills one leaderboard row. Ranks 1 to 3 get their own sprite and colour-tagged rank text, any
 * other rank gets the fourth sprite and plain text, and the name and score are shown as given.
 */
using UnityEngine;

public class LuckDrawMainCell : MonoBehaviour
{
    public UISprite m_pic;
    public UILabel m_rankNum;
    public UILabel m_playerName;
    public UILabel m_points;

    /// <summary>
    /// The localized rankTitle is a format string with the rank as its argument. The bracketed hex
    /// codes colour the label text until the closing [-] tag.
    /// </summary>
    public void Init(int num,string name,int points)
    {
        switch (num)
        {
            case 1:
                {
                    m_pic.spriteName = "huodong_img_1";
                    m_rankNum.text = string.Format("[ffe258]" + LanguageManager.Instance.GetText("arena", "rankTitle") + "[-]", num);
                    break;
                }
            case 2:
                {
                    m_pic.spriteName = "huodong_img_2";
                    m_rankNum.text = string.Format("[ffcf73]" + LanguageManager.Instance.GetText("arena", "rankTitle") + "[-]", num);
                    break;
                }
            case 3:
                {
                    m_pic.spriteName = "huodong_img_3";
                    m_rankNum.text = string.Format("[ffa75f]" + LanguageManager.Instance.GetText("arena", "rankTitle") + "[-]", num);
                    break;
                }
            default:
                {
                    m_pic.spriteName = "huodong_img_4";
                    m_rankNum.text = string.Format(LanguageManager.Instance.GetText("arena", "rankTitle"), num);
                    break;
                }
        }
        m_playerName.text = name;
        m_points.text = points.ToString();
        
    }
}
