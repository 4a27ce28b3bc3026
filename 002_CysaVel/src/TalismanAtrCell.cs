/*
 * Shows one attribute row: the value always, and the fixed and random labels only when they have
 * text.
 */
using UnityEngine;

public class TalismanAtrCell : MonoBehaviour
{
    public UILabel fixedLabel;
    public UILabel randomLabel;
    public UILabel valueLabel;

    public void Init(string value, string fixedText, string randomText)
    {
        valueLabel.text = value;
        // Null and empty strings both hide the label. Any other text shows the label and replaces
        // its content.
        if (string.IsNullOrEmpty(fixedText))
        {
            fixedLabel.gameObject.SetActive(false);
        }
        else
        {
            fixedLabel.gameObject.SetActive(true);
            fixedLabel.text = fixedText;
        }
        if (string.IsNullOrEmpty(randomText))
        {
            randomLabel.gameObject.SetActive(false);
        }
        else
        {
            randomLabel.gameObject.SetActive(true);
            randomLabel.text = randomText;
        }
    }
}
