/*
 * Dialog that lists players and, on OK, sends one friend application covering all of them.
 * FreshData rebuilds the grid with an AddFriendItem per player and keeps the list. DoOpen adds the
 * shared popup background with a localized title and close callback, and sets the button texts.
 * OnOkClick closes the page, then sends a CSSendApply over HTTP holding every stored player id and
 * shows a confirmation popup.
 */
using UnityEngine;

using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel{
    public class UIAddFriendPage : CysaVel.UI.UIPage {

        public GameObject m_root;
        public UILabel m_labOK;
        public UILabel m_labCancel;
        public UILabel m_desc;

        public UIGrid m_grid;

        private System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> m_list;

        public void FreshData( System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> list )
        {
            m_list = list;
            // Old rows are removed before new ones are added, so a second FreshData call replaces
            // the list rather than appending to it.
            UITools.CleanParentChlid( m_grid.gameObject );
            foreach( PlayerSimpleInfo info in list )
            {
                GameObject item_obj = UITools.CreatObj( "UI/Pages/Fuben/AddFriendItem" );
                UITools.AddChild( item_obj , m_grid.gameObject );
                AddFriendItem item = item_obj.GetComponent<AddFriendItem>();
                item.Init(info);
            }
            // The grid is repositioned once, after all rows are added, so they are laid out
            // together.
            m_grid.Reposition();
        }

        protected override void DoOpen()
        {
            base.DoOpen();


            GameObject bg_obj = UITools.CreatObj("UI/UICom/ComTanbanBg");
            ComTanbanBg bg = bg_obj.GetComponent<ComTanbanBg>();
            bg.SetSize(688, 411);
            bg.SetTitle(LanguageManager.Instance.GetText("CommonLangue", "UIAddFriendPage1"));
            bg.SetCloseBtnCB(new Void_Void(OnCloseClick));
            bg.SetTitleBgLength(198);
            // A depth of -50 keeps the background below the page's own widgets.
            UITools.SetDepth(bg_obj, -50);
            UITools.AddChild(bg_obj, m_root);

            m_labOK.text = LanguageManager.Instance.GetText("CommonLangue", "UIAddFriendPage2");
            m_labCancel.text = LanguageManager.Instance.GetText("CommonLangue", "UIAddFriendPage3");
            m_desc.text = LanguageManager.Instance.GetText("CommonLangue", "UIAddFriendPage4");

        }

        private void OnCloseClick()
        {
            Close();
        }

        //点击事件
        public void OnCancelClick()
        {
            this.Close();
        }

        public void OnOkClick()
        {
            // Close runs before the empty check, so the dialog closes even when there is nothing
            // to send.
            Close();
            if( m_list.Count <= 0 )
            {
                return;
            }
            CSSendApply applyMsg = new CSSendApply();
            // applyPlayers is cleared before it is filled, so the message carries only ids from
            // m_list.
            applyMsg.applyPlayers.Clear();

            foreach( PlayerSimpleInfo info in m_list )
            {
                FriendApplyInfo friendApplyInfo = new FriendApplyInfo();
                friendApplyInfo.playerId = info.playerId;
                applyMsg.applyPlayers.Add( friendApplyInfo );
            }
            // One request carries every player. The confirmation popup below is shown right after
            // sending, not after a reply.
            NetManager.Instance.SendHttp(OpDefine.CSSendApply , applyMsg , null , null , true , true , NetManager.SEND_TYR_COUNT ); 

            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText( "CommonLangue" , "UIAddFriendPage5" ) );
        }
    }
}
