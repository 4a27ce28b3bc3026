/*
 * A UIPage subclass that adds only an empty public constructor.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIHideAllPage : UIPage
    {
        public UIHideAllPage()
        {
        }
    }
}
