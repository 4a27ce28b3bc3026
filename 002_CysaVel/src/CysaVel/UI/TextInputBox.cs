/*
 * Represents one labelled input row of the test page. Init stores its TextChestType, exposed
 * through ChestType, and sets the label to that type's name. CheckInputType reads the UIInput on
 * the input label's object and replaces any text that is not an integer with a localized notice.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class TextInputBox : MonoBehaviour
    {
        public UILabel m_inputLb;
        public UILabel m_typeLb;

        private TextChestType m_type;
        private string m_content;

        public TextChestType ChestType
        {
            get { return m_type; }
        }

        public void Init(TextChestType type)
        {
            m_type = type;
            // A type outside the three cases keeps the label's existing text.
            switch(type)
            {
                case TextChestType.ClassId:
                    m_typeLb.text = "ClassId";
                    break;
                case TextChestType.ObjectId:
                    m_typeLb.text = "ObjectId";
                    break;
                case TextChestType.Number:
                    m_typeLb.text = "Number";
                    break;
            }
        }

        public void CheckInputType()
        {
            UIInput input = m_inputLb.gameObject.GetComponent<UIInput>();
            int inputValue = 0;
            bool bIsNumValue = int.TryParse(input.value, out inputValue);
            if(!bIsNumValue)
            {
                input.value = LanguageManager.Instance.GetText("CommonLangue", "onlytext");
            }
        }
    }
}
