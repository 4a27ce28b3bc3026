/*
 * Open finds the UII_CountryBattleInfo view under the root and opens it. Close closes that same
 * view and then runs the base close.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 国战阻挡关关左上角信息显示控件
    /// </summary>
    public class CountryBattleInfoCtrl : UIBaseCtrl
    {
        public UII_CountryBattleInfo uiiCountryBattleInfo;
        public CountryBattleInfoCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uiiCountryBattleInfo = rootGo.GetComponentInChildren<UII_CountryBattleInfo>();
            uiiCountryBattleInfo.OnOpen();
        }
        public override void Close()
        {
            uiiCountryBattleInfo.OnClose();
            base.Close();
        }

    }
}
