/*
 * Shows and hides the home page buff description in response to the press and release events that
 * BuffPic sends. Open subscribes both handlers and Close unsubscribes them. uii doubles as the
 * "shown" flag. ShowDes finds and shows the view when uii is null and tears it down otherwise, so
 * a second show event with no release in between hides the description. DestroyDes always leaves
 * uii null.
 */
using UnityEngine;

namespace CysaVel
{
    public class BuffDesCtrl : UIBaseCtrl
    {
        public UII_BuffDes uii;

        public BuffDesCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        public override void Open()
        {
            base.Open();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageBuffDes, ShowDes);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageBuffDesDestroy, DestroyDes);
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageBuffDes, ShowDes);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageBuffDesDestroy, DestroyDes);
        }


        public void ShowDes(SceneEvent evt)
        {
            if (uii == null)
            {
                uii = rootGo.GetComponentInChildren<UII_BuffDes>();
                uii.ShowDes();
            }
            else
            {
                uii.DestroyBg();
                uii = null;
            }
        }

        public void DestroyDes(SceneEvent evt)
        {
            if (uii != null)
            {
                uii.DestroyBg();
            }
            uii = null;
        }
    }
}
