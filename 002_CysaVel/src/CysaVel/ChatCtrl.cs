/*
 * Links the chat view to its controller. Open finds UII_Chat, gives it a back reference to this
 * controller and opens it. Close closes the view only if one was found.
 */
using UnityEngine;

using CysaVel.UI;

namespace CysaVel
{
    public class ChatCtrl : UIBaseCtrl 
    {
		public UII_Chat uii;
		
        public ChatCtrl( GameObject aRootGo) : base(aRootGo)
        {
		}
	
        public override void Open()
        {
			base.Open();
			uii = rootGo.GetComponentInChildren<UII_Chat>();
 			uii.m_ctrl = this;
		    uii.OnOpen();
		}
		
        public override void Close()
        {
			if (uii != null)
		    {
                uii.OnClose();
            }
	        base.Close();	
		}
	}
}
