/*
 * Base for tab contents: Show activates the object, then runs the overridable Init.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIFightPowerUpTabBase : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
            Init();
        }

        protected virtual void Init()
        { }
    }
}
