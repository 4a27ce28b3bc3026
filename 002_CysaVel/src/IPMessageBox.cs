/*
 * An input box for a union message. DoOpen sets its texts. SendBtnClick shows a popup for empty
 * input and otherwise sends the text through UnionManager. On a zero error code the box closes and
 * then runs the callback given to InitCallBack.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;
public class IPMessageBox : UIPage {

    public UIInput InputMessage;
    public UILabel m_inputLabel;
    public UILabel m_limitLabel;
    public UILabel m_BtnLab;

    private Void_Void m_callBack;
    protected override void DoOpen() {
        base.DoOpen();
        m_inputLabel.text = LanguageManager.Instance.GetText("union", "startinput");
        m_limitLabel.text = LanguageManager.Instance.GetText("union", "fontlimit");
        m_BtnLab.text = LanguageManager.Instance.GetText("union", "sendipmessage");
    }

    public void InitCallBack(Void_Void callBack) {
        m_callBack = callBack;
    }

    public void SendBtnClick() {
        string SendMsg = InputMessage.value;
        // Only null or empty text is refused; text of spaces alone is sent.
        if (SendMsg == null || SendMsg == string.Empty) {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "notnull"));
        } else {

            CysaVel.UnionManager.Instance.SendMSg(SendMsg,SendCallBack);
        }
    }

    private void SendCallBack(int errorCode, object extraObj, object customObj) {
        // On failure the box stays open so the text can be sent again.
        if (errorCode == 0) {
            Close();
            if (m_callBack != null) {
                m_callBack();
            }
        }
    }
}
