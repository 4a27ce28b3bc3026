/*
 * Lets the player change their nickname in a one-button dialog frame. DoOpen builds the frame,
 * wires its close and OK buttons to this page and shows the cost read from config. OK checks the
 * typed name and sends CSChangeNickname. The current name travels with the request as custom data,
 * so the reply handler can update the player, announce the old and new names in a scene event and
 * close the page. The random button asks the server for a name and puts it into the input.
 */
using CysaVel;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel {
    public class UIRenamePage : CysaVel.UI.UIPage
    {
        public UIInput m_input;

        public UILabel m_labCostNum;

        public UILabel m_costTitle;
        protected override void DoOpen()
        {
            base.DoOpen();

            GameObject obj = UITools.CreatObj("UI/UICom/ComTanbanBgWithBtn");
            ComTanbanBgWithBtn btnwithbg = obj.GetComponent<ComTanbanBgWithBtn>();
             btnwithbg.SetBtnType(BTN_TYPE.ONE_BTN);
             btnwithbg.SetSize(600, 380);
             btnwithbg.SetTitle(LanguageManager.Instance.GetText("playerInfo", "changeName"));

             btnwithbg.SetCloseBtnCB(OnCloseClick);
             btnwithbg.SetOKBtnCB(OnOkClick);

             UITools.SetDepth(obj, -50);
            UITools.AddChild(obj, this.gameObject);
            InitText();

            m_labCostNum.text = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ChangeNikeNameCost).ToString();

          
        }

        private void InitText()
        {
            // The prompt text is shown as the input's placeholder, so the value stays empty
            // until the player types a name.
            m_input.defaultText = LanguageManager.Instance.GetText("playerInfo", "clickInputName");
            m_costTitle.text = LanguageManager.Instance.GetText("playerInfo", "changeNameCost");
        }

        public void OnCloseClick()
        {
            Close();
        }

        public void OnOkClick()
        {
            string name = m_input.value;
            // Length counts UTF-16 characters: a 6-character name passes and a 7-character name is
            // rejected, while a name made only of spaces is not caught here.
            if (name == null || name.Length <= 0)
            {
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("playerInfo", "nameCannotBeEmpty"));
                return;
            }
            if (name.Length > 6)
            {
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("playerInfo", "canNotMoreThanSix"));
                return;
            }

            SendRename(name);
        }

        void SendRename(string name)
        {
            CSChangeNickname msg = new CSChangeNickname();
            msg.nickname = name;
            // The current player name is passed as custom data and read back in ReceivRename as
            // oldName, so it must stay a string.
            NetManager.Instance.SendHttp(OpDefine.CSChangeNickname, msg, ReceivRename, SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.playerName, true, true, NetManager.SEND_TYR_COUNT);
        }

        void ReceivRename(ReceivedPacket receiveData, bool bSuccess)
        {
            // On failure the page stays open with the input unchanged, and no message is shown
            // here.
            if (!bSuccess )
            {
                return ;
            }

            CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("playerInfo", "changeNameSuc"));
            SCChangeNickname body = (SCChangeNickname)receiveData.GetPacketBody(OpDefine.SCChangeNickname);
            UserManager.Instance.CurPlayer.OnRenameSuccess(body.nickname);

            SceneEvent_GrowTogic_NameChange newEvent = new SceneEvent_GrowTogic_NameChange();
            newEvent.oldName = (string)receiveData.userCustomData;
            newEvent.newName = body.nickname;
            SceneEventManager.SendEvent(newEvent);
            Close();
        }

        public void OnRandomClick()
        {
            
                SendRandomNickName();
            
        }

        void SendRandomNickName()
        {
            CSRandomNickname msg = new CSRandomNickname();
            NetManager.Instance.SendHttp(OpDefine.CSRandomNickname, msg, ReceiveRandomNickName);
        }

        void ReceiveRandomNickName(ReceivedPacket receiveData, bool bSuccess)
        {
            if (!bSuccess)
            {
                return;
            }

            SCRandomNickname body = (SCRandomNickname)receiveData.GetPacketBody(OpDefine.SCRandomNickname);
            // Only fills the input; the player still has to press OK, and the same checks apply
            // before anything is sent.
            m_input.value = body.nickname;
            
        }
    }

}
