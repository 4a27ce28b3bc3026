/*
 * A page where the player types a new union name and sees the ruby cost from config; it submits
 * the rename through UnionManager. On success it shows a message, broadcasts a name-change scene
 * event with the old and new names, closes, and then runs the callback given to InitCallBack.
 */
using UnityEngine;
namespace CysaVel {
    using PB;
    using UI;

    public class ChangeunionName : UIPage {
        public UIInput m_NameInput;
        private string Unionname;
        public UILabel InputText;
        public UILabel changeNameCost;
        public UILabel Costlab;
        public UILabel Btnlab;
        private Void_Void m_callBack;

        /// <summary>
        /// Captured when the page object is created, before any rename, so the event can carry the
        /// name as it was.
        /// </summary>
        private string oldUnionName = UserManager.Instance.CurPlayer.UnionName;
        protected override void DoOpen() {
            base.DoOpen();
            InputText.text = LanguageManager.Instance.GetText("union", "maxfont");
            changeNameCost.text = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CostRubyByChangeUnionName).ToString();
            Costlab.text = LanguageManager.Instance.GetText("union", "costLab");
            Btnlab.text = LanguageManager.Instance.GetText("common", "OK");
        }

        public void InitCallBack(Void_Void callback) {
            m_callBack = callback;
        }

        public void OnConfirmBtnClick() {
            // Stored so the reply handler reports the same text that was submitted.
            Unionname = m_NameInput.value;
            UnionManager.Instance.ChangeUnionName(Unionname, changeCallBack);
            
        }
        private void changeCallBack(int errorCode, object extraObj, object customObj) {
            // A nonzero error code leaves the page open and does nothing else.
            if (errorCode == 0) {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "changname"));
                SceneEvent_GrowTogic_GuildNameChange e =new SceneEvent_GrowTogic_GuildNameChange( );
                e.newGuildName = Unionname;
                e.oldGuildName = oldUnionName; 
                SceneEventManager.SendEvent(e);
                Close();
                // The caller's callback runs after Close.
                if (m_callBack != null) {
                    m_callBack();
                }
                
            }
            
        }
    }
}
