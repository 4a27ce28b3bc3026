/*
 * Opens the battle-go view and then updates it every frame. Open initialises the UII_BattleGo
 * component and starts a coroutine on the owning page. That coroutine calls the view's update once
 * per frame for as long as it runs.
 */
using UnityEngine;
using System.Collections;

namespace CysaVel
{
    public class BattleGoCtrl : UIBaseCtrl
    {
        private UII_BattleGo uii;

        public BattleGoCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_BattleGo>();
            uii.Init();
            ownerPage.StartCoroutine(this.UpadateBattleGo());
        }

        public IEnumerator UpadateBattleGo()
        {
            while (true)
            {
                // Because it yields first, the first view update happens on the frame after Open,
                // not during Open.
                yield return null;
                if (uii != null)
                {
                    uii.UpadateBattleGo();
                }
            }
        }
    }
}
