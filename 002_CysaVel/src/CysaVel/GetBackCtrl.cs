/*
 * Finds the UII_GetBackBtn view under rootGo and shows it on Open. While the controller is open,
 * each SEvt_UI_HomePageGetBackBtn event makes the button visible. Close unregisters that handler.
 */
using UnityEngine;

namespace CysaVel
{
	public class GetBackCtrl :UIBaseCtrl
	{
        public UII_GetBackBtn uii;
        public GetBackCtrl(GameObject aRootGo)
            : base(aRootGo)
        {	
		}
		
		void Start()
		{
		}
		
		void Update()
		{
		}

        public override void Open()
        {
            base.Open();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageGetBackBtn, VisableBtn);

            uii = rootGo.GetComponentInChildren<UII_GetBackBtn>();
            uii.Show();
        }

        void VisableBtn(SceneEvent evt)
        {
            uii.VisableBtn();
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageGetBackBtn, VisableBtn);
        }
	}
}
