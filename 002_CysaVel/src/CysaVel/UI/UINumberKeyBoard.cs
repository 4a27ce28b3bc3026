/*
 * A numeric keypad that edits a number held as a string and reports every change through
 * m_editCallback. Init sets the bounds and starting value and wires up ten digit buttons. Digits
 * are appended and clamped to the maximum at once, while the minimum is applied only on confirm,
 * after which the keypad destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI{
    public class UINumberKeyBoard : MonoBehaviour
    {
        public List<UILabel> m_numberLabelList;
        public UILabel m_deleteLabel;
        public UILabel m_maxLabel;
        public UILabel m_confrimLabel;

        public List<GameObject> m_numberBtnList;
        public Void_String m_editCallback;

        string m_curString = string.Empty;
        int m_minValue;
        int m_maxValue;

        //刚刚初始化完
        bool m_justInited;
        
        /// <summary>
        /// m_numberBtnList and m_numberLabelList each need at least ten entries. Each button is
        /// named after its digit, so the click handler reads the digit from the name.
        /// </summary>
        public void Init(int min, int max, int curValue ){
            m_minValue = min;
            m_maxValue = max;
            m_curString = curValue.ToString();
            
            for(int i=0; i<=9; ++i){
                m_numberBtnList[i].name = i.ToString();
                UIEventListener.Get(m_numberBtnList[i]).onClick = OnNumberBtnClick;
                m_numberLabelList[i].text = i.ToString();
            }

            m_deleteLabel.text = LanguageManager.Instance.GetText("Chat", "delete");
            m_maxLabel.text = LanguageManager.Instance.GetText("Chat", "max");
            m_confrimLabel.text = LanguageManager.Instance.GetText("common", "OK");   

            m_justInited = true;
        }

        void OnNumberBtnClick(GameObject obj){
            // The first digit after Init or Max, or any digit after a lone "0", replaces the text.
            // For example, Init with 5, then 7 gives "7", then 3 gives "73".
            if(m_curString == "0" || m_justInited == true){
                m_justInited = false;
                m_curString = obj.name;
            } else {
                m_curString += obj.name;
            }

            // With max 100, "12" followed by 3 gives "123", which is clamped to "100".
            if(GetCurNumber() > m_maxValue){
                m_curString = m_maxValue.ToString();
            }

            if(m_editCallback != null){
                m_editCallback(m_curString);
            }
        }

        int GetCurNumber(){
            int result = 0;
            
            // Empty or non-numeric text, and text beyond the int range, count as 0.
            if(int.TryParse(m_curString, out result)){
                return result;
            } else {
                return 0;
            }
        }

        public void OnDeleteBtnClick(){
            m_justInited = false;
            // Deleting the only digit leaves an empty string, which reads as 0.
            if(m_curString.Length > 1){
                m_curString = m_curString.Substring(0, m_curString.Length-1);
            } else {
                m_curString = string.Empty;
            }

            if(m_editCallback != null){
                m_editCallback(m_curString);
            }
        }

        public void OnMaxBtnClick(){
            m_justInited = true;
            m_curString = m_maxValue.ToString();
            if(m_editCallback != null){
                m_editCallback(m_curString);
            }
        }

        public void OnConfirmBtnClick(){
            // Values below the minimum, including empty text, are raised to m_minValue before the
            // last callback.
            if(GetCurNumber() < m_minValue){
                m_curString = m_minValue.ToString();
            }
            if(m_editCallback != null){
                m_editCallback(m_curString);
            }
            Close();
        }

        private void Close(){
            this.gameObject.SetActive(false);
            GameObject.Destroy(this.gameObject);
        }
    }
}
