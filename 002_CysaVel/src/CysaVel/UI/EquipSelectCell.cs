/*
 * A slot that shows one goods icon for a given id, or stays empty for -1.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipSelectCell : MonoBehaviour
    {
        public UIWidget m_GoodWg;

        public void Init(int goodId)
        {
            if (cell != null)
            {
                GameObject.DestroyImmediate(cell.gameObject);
            }
            // The old icon is destroyed before this check, so Init(-1) clears the slot.
            if (goodId == -1)
            {
                return;
            }
            cell = IconFact.CreateGoodsIcon(goodId);
            UITools.AddChildAutoDepth(cell.gameObject, m_GoodWg);
        }

        private GoodsIcon cell;
    }
}
