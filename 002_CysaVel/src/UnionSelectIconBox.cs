/*
 * Lets the player pick a union icon from up to ten toggles. Init preselects the current icon and
 * stores the callback. A toggle that turns on reports its ID through OnClickFrame. The back button
 * closes the page.
 */
using CysaVel;
using CysaVel.UI;



public class UnionSelectIconBox : UIPage
{
    Void_Int m_callBack;
    public UIToggle[] toggles;

    public UILabel BtnLab;
    /// <summary>
    /// index is 1-based. Values below 1 or above the toggle count fall back to the first toggle.
    /// For example, 3 selects toggles[2] and 0 selects toggles[0].
    /// </summary>
    public void Init(int index, Void_Int CallBack)
    {
        m_callBack = CallBack;
        BtnLab.text = LanguageManager.Instance.GetText("common", "OK");
        if (index > toggles.Length || index < 1)
        {
            toggles[0].startsActive = true;
        }
        else
        {
            toggles[index - 1].startsActive = true;
        }
    }

    /// <summary>
    /// Only a toggle turning on is handled. The icon ID comes from the toggle's GameObject name,
    /// "1" to "10"; any other name is ignored.
    /// </summary>
    public void OnToggleValueChange(UIToggle obj)
    {
        if (obj.value)
        {
            string name = obj.name;
            switch (name)
            {
                case "1":
                    OnClickFrame(1);
                    break;
                case "2":
                    OnClickFrame(2);
                    break;
                case "3":
                    OnClickFrame(3);
                    break;
                case "4":
                    OnClickFrame(4);
                    break;
                case "5":
                    OnClickFrame(5);
                    break;
                case "6":
                    OnClickFrame(6);
                    break;
                case "7":
                    OnClickFrame(7);
                    break;
                case "8":
                    OnClickFrame(8);
                    break;
                case "9":
                    OnClickFrame(9);
                    break;
                case "10":
                    OnClickFrame(10);
                    break;
            }

        }
    }

    /// <summary>
    /// The callback is optional: with none set, a selection is silently dropped.
    /// </summary>
    public void OnClickFrame(int m_IconId)
    {
        if (m_callBack != null)
            m_callBack(m_IconId);
    }

    public void BackBtnClick()
    {
        Close();
    }
}
