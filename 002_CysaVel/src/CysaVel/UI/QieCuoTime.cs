/*
 * Once per second of frame time, and only while the scene's battle type is QieCuo, reads
 * QieCuoDataManager.PkDwonTime and divides it by 1000. It shows m_Time with a localized prefix
 * plus that number only when the result is 1 to 10, and hides it otherwise.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class QieCuoTime : MonoBehaviour
    {
        private float m_showTime = 1;
        public UnityEngine.GameObject m_Time;
        public UILabel m_timeLb;
        private void Start()
        {
            m_Time.gameObject.SetActive(false);
            m_showTime = 1;
        }
        private void Update()
        {
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo)
            {
                m_showTime -= Time.deltaTime;

                if (m_showTime <= 0)
                {
                    // Integer division truncates, so 10999 gives 10, which is shown, and 500 gives
                    // 0, which is hidden.
                    long downTime = QieCuoDataManager.Instance.PkDwonTime / 1000;
                    if (downTime <= 10 && downTime > 0)
                    {
                        m_Time.gameObject.SetActive(true);
                        m_timeLb.text = LanguageManager.Instance.GetText("Qiecuo", "PkTimeDown") + downTime;
                    }
                    else
                    {
                        m_Time.gameObject.SetActive(false);
                    }
                    m_showTime = 1;
                    LogFact.Inst().LogWarning("服务器切磋倒计时  ：" + downTime);
                }
              
            }
        }
    }
}
