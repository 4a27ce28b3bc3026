/*
 * Lets the player pick target attributes for an automatic talisman reset. Init fills the grid with
 * one checked toggle row per attribute in the reset-target dictionary, each toggle named by its
 * attribute id; toggle changes add or remove that id in a running list, and starting the reset
 * passes the list to the MyAutoResetAttList delegate and closes the page. OpenPage opens the page
 * and calls Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITalismanResetTargetAttPage : UIPage
    {
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public UILabel m_resetLb;
        public UILabel m_stopResetLb;
        public GameObject m_resetObj;
        public GameObject m_stopObj;
        public GameObject m_targetAttCell;

        public delegate void AutoResetAttList(List<int> ids);

        /// <summary>
        /// Set by the caller after OpenPage; if it is left null, starting the reset just closes the
        /// page.
        /// </summary>
        public AutoResetAttList MyAutoResetAttList;

        private List<UIToggle> m_targetAttToggle;
        private List<UILabel> m_targetAttLb;
        private long m_talismanId;
        private bool m_isAutoRuby;
        private bool m_isStopAutoReset;

        /// <summary>
        /// Filled only through OnToggleValueChange, not by Init, and handed to the delegate as this
        /// same list instance.
        /// </summary>
        private List<int> m_userChoiceAttId = new List<int>();


        public void Init(long talisId, bool isAutoRuby)
        {
            m_talismanId = talisId;
            m_isAutoRuby = isAutoRuby;
            m_stopObj.SetActive(false);
            m_resetObj.SetActive(true);
            m_resetLb.text = LanguageManager.Instance.GetText("Talisman", "beginReset");
            m_stopResetLb.text = LanguageManager.Instance.GetText("Talisman", "stopReset");
            Dictionary<int, DictTalismanAttrResetTarget.Model> info = DictDataManager.Instance.dictTalismanAttrResetTarget.Dict; ;
            foreach (var item in info)
            {
                GameObject _targetAtt = GameObject.Instantiate(m_targetAttCell);
                _targetAtt.AddComponent<UIDragScrollView>();
                var toggle = _targetAtt.GetComponentInChildren<UIToggle>();
                if (toggle != null)
                {
                    toggle.value = true;
                }
                _targetAtt.SetActive(true);
                UILabel targetLb = _targetAtt.GetComponentInChildren<UILabel>();
                targetLb.text = item.Value.description;
                // Toggle names hold the attribute id so OnToggleValueChange can parse it back.
                toggle.name = item.Value.attrId.ToString();
                UITools.AddChild(_targetAtt, m_grid.gameObject);
            }
            m_grid.enabled = true;
            m_grid.Reposition();

            // Scrolling is enabled only when the rows are taller than the panel view: e.g. 6 rows
            // of height 60 make 360, above a 300 view, so it scrolls.
            if (m_scrollView.GetComponent<UIPanel>().GetViewSize().y < m_grid.cellHeight * m_grid.transform.childCount)
            {
                m_scrollView.enabled = true;
            }
            else
            {
                m_scrollView.enabled = false;
            }
        }

        public void OnToggleValueChange(UIToggle toggle)
        {
            if (toggle.value)
            {
                // A second true for the same toggle adds the id again, and Remove drops only one
                // copy.
                m_userChoiceAttId.Add(int.Parse(toggle.name));
            }
            else
            {
                m_userChoiceAttId.Remove(int.Parse(toggle.name));
            }
        }

        public void OnClickBeginReset()
        {
            // An empty choice shows a prompt and keeps the page open.
            if (m_userChoiceAttId.Count <= 0)
            {
                //提示最少选择一项目标属性
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Talisman", "choiceOne"));
                return;
            }
            else
            {
                if (MyAutoResetAttList != null)
                {
                    MyAutoResetAttList(m_userChoiceAttId);
                }
            }
            Close();
        }

        public static UIPage OpenPage(long talismanId, bool isAutoRuby)
        {
            UIPage window = UIPageManager.Instance.OpenPage("Talisman/UITalismanResetTargetAttPage", string.Empty, true);
            if (window != null)
            {
                UITalismanResetTargetAttPage resetPage = window.GetComponent<UITalismanResetTargetAttPage>();
                resetPage.Init( talismanId, isAutoRuby);
            }
            return window;
        }
    }
}
