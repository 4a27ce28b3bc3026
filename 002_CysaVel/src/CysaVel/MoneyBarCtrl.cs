/*
 * Keeps a money bar in step with the current player. Open finds the UII_MoneyBar view, subscribes
 * to UserManager power and economy updates, and fills the labels once. Close drops both
 * subscriptions. Open must run before any callback, because the handlers write through uiiComp.
 */
using UnityEngine;

namespace CysaVel
{
    public class MoneyBarCtrl : UIBaseCtrl
    {

        private UII_MoneyBar uiiComp;
        public MoneyBarCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            uiiComp = rootGo.GetComponentInChildren<UII_MoneyBar>();
            
            UserManager.Instance.RegisterPowerUpdate(OnPowerChanged);
            UserManager.Instance.RegisterEconomyUpdate(OnMoneyChanged);
            Refresh();
        }

        public override void Close()
        {
            UserManager.Instance.UnRegisterPowerUpdate(OnPowerChanged);
            UserManager.Instance.UnRegisterEconomyUpdate(OnMoneyChanged);
        }

        /// <summary>
        /// Reads the current values directly instead of waiting for an update event, so the bar is
        /// correct as soon as Open returns.
        /// </summary>
        public override void Refresh()
        {
            OnPowerChanged();
            OnMoneyChanged();
        }

        private void OnPowerChanged()
        {
            uiiComp.powerTxt.text = UserManager.Instance.CurPlayer.CurPower.ToString();
        }

        private void OnMoneyChanged()
        {
            uiiComp.coinTxt.text = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold).ToString();
            uiiComp.goldTxt.text = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString();
        }


    }

}
