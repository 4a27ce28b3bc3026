/*
 * Row view for one war-log entry: a background sprite plus date, defender and result labels.
 */
using UnityEngine;
using CysaVel.UI;

public class ResultLine : MonoBehaviour
{
    public UISprite m_bg;
    public UILabel m_labTime;
    public UILabel m_labDefend;
    public UILabel m_labResult;
}
