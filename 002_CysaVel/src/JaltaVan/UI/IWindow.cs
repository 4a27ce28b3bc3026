/*
 * Contract for a window that can be closed.
 */
using UnityEngine;

namespace JaltaVan.UI
{
    public interface IWindow
    {
        void CloseWindow();
    }
}
