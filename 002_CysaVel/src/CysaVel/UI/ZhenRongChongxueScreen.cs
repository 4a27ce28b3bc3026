/*
 * Binds a fixed list of ChongxueCell components to a hero's chongxue entries. Cell i shows the
 * entry with key i + 1, so the hero's dictionary must hold keys 1 up to the cell count. IsOpenAni
 * plays the unlock animation on cells that still show as locked when their entry is now unlocked
 * within the given quality. FreshChongxueInfo re-binds each cell showing one entry id.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;



    public class ZhenRongChongxueScreen : MonoBehaviour
    {
        public List<ChongxueCell> cxes = new List<ChongxueCell>();

        public void Init(int heroId)
        {

            Dictionary<int, ChongXue> herocxes = ChongXueManager.Instance.GetHeroXues(heroId);
            for (int i = 0; i < cxes.Count; i++)
            {
                // Cell 0 takes key 1, cell 1 takes key 2, and so on; a missing key makes the
                // dictionary indexer throw.
                cxes[i].Init(herocxes[i + 1], true);
            }

            // Depths are updated after every cell has been bound.
            UITools.UpdateDepeth(this.gameObject);
        }

        public void IsOpenAni(int curqua)
        {
            foreach (var item in cxes)
            {
                // Null cells are skipped. A cell must still show as locked, its entry's quality
                // limit must be within curqua, and the entry must now report unlocked; for
                // example, a limit of 3 passes at quality 3 or higher.
                if (item != null && item.isunLock == false)
                {
                    if(item.m_chongxue.GetHeroQualityLimit()<=curqua)
                    {
                        if (item.m_chongxue.IsUnlock())
                        {
                            item.OpenChongxueAni();
                        }
                    }
                }
            }
        }

        public void FreshChongxueInfo(int chongxueid)
        {

            foreach (var item in cxes)
            {
                // Every cell holding the given id is re-initialised, with false instead of the
                // true used by Init.
                if (item.m_chongxue.Id == chongxueid)
                {
                    item.Init(item.m_chongxue, false);
                }
            }


        }
    }
}
