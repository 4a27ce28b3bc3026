/*
 * Speech bubble helper: Show puts the text into TextLabel's UILabel, and the caller activates and
 * positions the bubble.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 简易文字对话气泡
    /// </summary>
    public class GuideSimpleWord : MonoBehaviour
    {
        public GameObject TextLabel;

        public void Show(string text)
        {
            this.TextLabel.GetComponent<UILabel>().text = text;
        }
    }
}
