/*
 * Shows one talisman as a list entry. Init fills in the icon, name, level text, score and the
 * equipped marker, and stores the click callback. The static lastClickItem tracks the highlighted
 * entry across all items. A click hides the previous highlight, shows this one, and then passes
 * this object and its data to the callback.
 */
using System;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    public class AdvanceItem : MonoBehaviour
    {
        public BackpackIcon icon;
        public GameObject clickBg;
        public UILabel nameLabel;
        public UILabel typeLabel;
        public UILabel scoreLabel;
        public GameObject hasEquip;
        private Action<GameObject, TalismanData> act;
        public static AdvanceItem lastClickItem;
        private TalismanData curData;

        public void Init(TalismanData data, Action<GameObject, TalismanData> _act)
        {
            curData = data;
            clickBg.SetActive(false);
            // The first entry initialised while no item is highlighted becomes the highlighted
            // one.
            if (lastClickItem == null)
            {
                lastClickItem = this;
                clickBg.SetActive(true);
            }
            if (hasEquip != null)
            {
                hasEquip.SetActive(data.equippedHeroId > 0);
            }
            icon.Init(data.goodId, false, true, null);
            nameLabel.text = data.name;
            typeLabel.text = GetLanguage("detailLevel" + data.level);
            scoreLabel.text = string.Format(GetLanguage("grade"), data.score);
            act = _act;
        }

        public void OnClickBgBtn()
        {
            if (lastClickItem != null)
            {
                lastClickItem.clickBg.gameObject.SetActive(false);
                clickBg.SetActive(true);
                lastClickItem = this;
            }
            if (act != null)
                act(this.gameObject, curData);
        }

        protected string GetLanguage(string keyString)
        {
            return LanguageManager.Instance.GetText("Talisman", keyString);
        }
    }
}
