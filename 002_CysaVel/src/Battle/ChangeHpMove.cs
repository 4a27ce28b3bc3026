/*
 * Shows a floating HP change number. Init writes any non-zero value and starts a timer of
 * m_continueTime times 1000, so 1.5 gives 1500. When that timer fires, or at once for zero,
 * Destroy removes it and returns the object to the pool.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class ChangeHpMove : MonoBehaviour
    {
        //缓动效果持续的时间
        public float m_continueTime;
        //加减的数值
        public UILabel m_label;

        private int curTimeFactoryId;

        public void Init(int numVal)
        {
            if (numVal != 0)
            {
                m_label.text = numVal.ToString();
                curTimeFactoryId = TimerFactory.GetInstance().CreateAndStart((int)(m_continueTime * 1000), TimeoutHp, false, false, true);
            }
            else
            {
                Destroy();
            }
        }

        private void TimeoutHp(string a)
        {
            Destroy();
        }

        public void Destroy()
        {
            TimerFactory.GetInstance().Remove(curTimeFactoryId);
            TimerFactory.GetInstance().Stop(curTimeFactoryId);
            GameObjectPoolManager.Instance.Unspawn(gameObject);
        }
    }
}
