/*
 * Fills one talisman row, either from a compose recipe (TalismanComposeInfo) or from an owned
 * talisman (TalismanData). Init also drives selection through the static lastClickBg, which every
 * row shares, so one highlight is tracked across all rows; clicks change it only in ScrollList
 * mode. The InitDetailPanel variants and InitDetailPanelSale fill only labels and the icon and
 * wire no selection callback.
 */
using System;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class TalismanCompounItem : MonoBehaviour
    {
        public UILabel nameLabel;
        public UILabel levelLabel;
        public UILabel attrLabel;
        public UILabel decLabel;
        public BackpackIcon icon;
        public GameObject clickBg;
        public GameObject redBg;
        /// <summary>
        /// Static, so shared by every row. The first row initialised while it is null becomes the
        /// selection. Unity objects compare equal to null once destroyed, so if the selected row
        /// was destroyed, the first row of a rebuilt list is selected again.
        /// </summary>
        public static GameObject lastClickBg;                
        private TalismanScrollType mType;
        private Action<TalismanComposeInfo> onClickAct;
        private TalismanComposeInfo mComposeInfo;

        private string GetLanguage(string keyString)
        {
            return LanguageManager.Instance.GetText("Talisman", keyString);
        }

        public void Init(TalismanComposeInfo compose, TalismanScrollType type = TalismanScrollType.None, Action<TalismanComposeInfo> act = null)
        {
            mComposeInfo = compose;
            mType = type;
            onClickAct = act;
            clickBg.SetActive(false);
            // The row's own background sprite is shown only in ScrollList mode.
            GetComponent<UISprite>().enabled = type == TalismanScrollType.ScrollList;
            if (lastClickBg == null)
            {
                lastClickBg = clickBg;
                clickBg.SetActive(true);
                // The first row reports itself through act at once, so the caller gets an initial
                // selection without a click.
                if (act != null)
                {
                    act(compose);
                }                
            }
            nameLabel.text = "[ffd386]" +  compose.name + "[-]";
            levelLabel.text = GetLanguage("composeLevel" + compose.advanceLevel);
            decLabel.text = GetLanguage("useDec");
            string _attr = string.Empty;
            // Joins one localized name per attribute type with "/": types [1, 3] give the texts
            // for keys attrType1 and attrType3 as "A/B". TrimEnd removes the trailing separator,
            // and an empty type list leaves the label empty.
            for (int i = 0; i < compose.type.Count; i++)
            {
                _attr += GetLanguage("attrType" + compose.type[i]) + "/";
            }
            attrLabel.text = _attr.TrimEnd('/');
            icon.Init(compose.goodId, false, true, (goodId, backpackIcon) =>
            {
                OnItemClick();
            });
        }
        public void OnItemClick() {
            // Rows in other modes ignore clicks. In ScrollList mode the previous highlight is
            // hidden before this row takes over and reports its recipe.
            if (mType == TalismanScrollType.ScrollList)
            {
                lastClickBg.SetActive(false);
                clickBg.SetActive(true);
                lastClickBg = clickBg;
                if (onClickAct != null)
                {
                    onClickAct(mComposeInfo);
                }
            }            
        }

        public void SetRedBg(bool result)
        {
            if (redBg != null)
            {
                redBg.SetActive(result);
            }
        }

        public void InitDetailPanelItem(TalismanData data, bool isFromCompose)
        {
            // The compose context uses the coloured name and composeLevel keys; otherwise the row
            // uses the plain name and detailLevel keys.
            if (isFromCompose)
            {
                nameLabel.text = "[ffd386]" + data.name + "[-]";
                levelLabel.text = GetLanguage("composeLevel" + data.level);
            }
            else
            {
                nameLabel.text = data.name;
                levelLabel.text = GetLanguage("detailLevel" + data.level);
            }
            // Durability at or below 30 turns the red background on: 30 shows it, 31 hides it.
            SetRedBg(data.CurDurability <= 30);
            decLabel.text = GetLanguage("levelName" + data.quality);
            string _attr = string.Empty;
            for (int i = 0; i < data.type.Count; i++)
            {
                _attr += GetLanguage("detailAttrType" + data.type[i]) + "/";
            }
            attrLabel.text = _attr.TrimEnd('/');
            icon.Init(data.goodId);
        }

        public void InitDetailPanelItem(TalismanComposeInfo data)
        {
            nameLabel.text = "[ffd386]" + data.name + "[-]";
            levelLabel.text = GetLanguage("composeLevel" + data.advanceLevel);
            decLabel.text = GetLanguage("useDec");
            string _attr = string.Empty;
            for (int i = 0; i < data.type.Count; i++)
            {
                _attr += GetLanguage("attrType" + data.type[i]) + "/";
            }
            attrLabel.text = _attr.TrimEnd('/');
            icon.Init(data.goodId, false, true, null);
        }

        public void InitDetailPanelSale(TalismanData data)
        {
            nameLabel.text = data.name;
            levelLabel.text = GetLanguage("composeLevel" + data.level);          
            decLabel.text = GetLanguage("levelName" + data.quality);
            string _attr = string.Empty;
            for (int i = 0; i < data.type.Count; i++)
            {
                _attr += GetLanguage("detailAttrType" + data.type[i]) + "/";
            }
            attrLabel.text = _attr.TrimEnd('/');
            icon.Init(data.goodId, false, true, null);
        }
    }
}
