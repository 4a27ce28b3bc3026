/*
 * Keeps an experience bar in step with the current player. Open finds the UII_ExpBar, subscribes
 * to level-experience updates and the home-page experience animation event, then draws once. Close
 * removes both subscriptions, so the pair in Close must match the pair in Open.
 */
using UnityEngine;

namespace CysaVel
{
    /**经验条控制器**/
    public class ExpBarCtrl : UIBaseCtrl
    {
        private UII_ExpBar uiiComp;

        public ExpBarCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            uiiComp = rootGo.GetComponentInChildren<UII_ExpBar>();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageExpAni, OnGetBackExpUp);
            UserManager.Instance.RegisterLevelExpUpdate(OnExpChanged);
            Refresh();
        }

        public override void Close()
        {
            UserManager.Instance.UnRegisterLevelUpExpUpdate(OnExpChanged);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageExpAni, OnGetBackExpUp);

        }

        public void Refresh()
        {
            OnExpChanged();
        }

        //经验发生变化。
        void OnExpChanged()
        {
            {
                //keep visible
                UIWidget widget = uiiComp.expSlider.gameObject.GetComponent<UIWidget>();
                // Anchors the slider to the root again on every experience change. After that, its
                // anchors update only when the widget is enabled, not every frame.
                widget.SetAnchor(rootGo, 0, 0, 0, 0);
                widget.updateAnchors = UIRect.AnchorUpdate.OnEnable;
            }


            if (null != uiiComp.expSlider)
            {
                // The fill is current experience over the experience needed, in float: 250 of 1000
                // gives 0.25, and the text below then reads 250/1000.
                uiiComp.expSlider.value = (float)UserManager.Instance.CurPlayerExp / (float)UserManager.Instance.CurPlayerLevelUpNeedExp;
            }

            if (null != uiiComp.expTxt)
            {
                uiiComp.expTxt.text = UserManager.Instance.CurPlayerExp + "/" + UserManager.Instance.CurPlayerLevelUpNeedExp;
            }
        }

        public void OnGetBackExpUp(SceneEvent evt)
        {
            uiiComp.PlayAni();
        }
    }
}
