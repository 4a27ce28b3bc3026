/*
 * Keeps a UIInput on the same GameObject to a single line by cutting its text at a line break
 * whenever the value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ClearEnterKey : MonoBehaviour {
    private EventDelegate m_onchange;
     
    void Start()
    {
        if (m_onchange == null)
        {
            UIInput uiInput = this.GetComponent<UIInput>();
            m_onchange = new EventDelegate(OnInputValueChange);
            uiInput.onChange.Add(m_onchange);
        }
    }
    public void OnInputValueChange()
    {
        UIInput uiInput = this.GetComponent<UIInput>();
        if (uiInput == null) return;
        string value = uiInput.value;
        if (value.Contains("\n"))
        {
            // Remove(index) drops the break and everything after it, so pasted multi-line text
            // keeps only its first line.
            uiInput.value = value.Remove(value.IndexOf('\n'));
        }
        if (value.Contains("\r"))
        {
            uiInput.value = value.Remove(value.IndexOf('\r'));
        }
    }
}
