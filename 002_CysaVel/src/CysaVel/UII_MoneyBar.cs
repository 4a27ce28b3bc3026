/*
 * Holds the coin, gold and power labels; it has no behaviour of its own.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_MoneyBar : MonoBehaviour
    {
        public UILabel coinTxt;
        public UILabel goldTxt;
        public UILabel powerTxt;
    }
}
