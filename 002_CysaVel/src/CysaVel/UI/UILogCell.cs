/*
 * Shows a single log line by writing the given string into m_logMsg.
 */
using UnityEngine;
namespace CysaVel.UI
{
  public class UILogCell : MonoBehaviour
  {
      public UILabel m_logMsg;
      public void SetLogMsg(string logMsg)
      {
          m_logMsg.text = logMsg;
      }
  } 
}
