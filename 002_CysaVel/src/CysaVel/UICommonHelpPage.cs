/*
 * Help popup that shows the text passed in the page options under "content". It is framed by the
 * shared popup background, titled with the localized rule text, and its close button closes the
 * page.
 */
using UnityEngine;

using CysaVel.UI;
namespace CysaVel{
    public class UICommonHelpPage : CysaVel.UI.UIPage {

        public GameObject m_root;
        public UILabel m_content;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Without a content option, the label keeps whatever text it already had.
            if (m_options.ContainsKey("content"))
            {
                m_content.text = m_options["content"];
            }

            GameObject bg_obj = UITools.CreatObj("UI/UICom/ComTanbanBg");
            ComTanbanBg bg = bg_obj.GetComponent<ComTanbanBg>();
            bg.SetSize(690, 411);//长度690       高度：411
            bg.SetTitle(LanguageManager.Instance.GetText( "common" , "rule" ));
            bg.SetCloseBtnCB( new Void_Void( OnCloseClick ));
            bg.SetTitleBgLength( 198 );
            // A depth of -50 puts the background under the page content.
            UITools.SetDepth(bg_obj, -50);
            UITools.AddChild(bg_obj, m_root);
        }
        public void OnCloseClick()
        {
            Close();//关闭窗口
        }
    }
}
