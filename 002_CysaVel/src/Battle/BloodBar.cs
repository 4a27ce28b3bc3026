/*
 * Keeps an HP slider in step with a ViewActor's hero attributes and shows the bar for a limited
 * time after each change. Init and SetHpValue both read hp and maxHp from the actor's attribute
 * manager and set the slider to their ratio. Each BloodBarShowOrHide(true) restarts a TimerFactory
 * timer whose callback hides the object again. Destroy only cancels that timer.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class BloodBar : MonoBehaviour
    {
        private ViewActor viewActor;

        public UISlider m_hpSlider;

        private double maxHp = 100;
        private double currentHp = 100;

        private float currentPercent = 1.0f;

        private int curTimeFactoryId;
        private int timeOut = 3000;

        public void Init(ViewActor actor)
        {
            this.viewActor = actor;
            if (maxHp <= 0)
            {
                maxHp = 100;
            }

            if (currentHp > maxHp)
            {
                currentHp = maxHp;
            }

            if (currentHp < 0)
            {
                currentHp = 0;
            }

            // The slider ratio comes from these attribute values, which replace the defaults
            // handled above; for example, hp 40 and maxHp 80 give 0.5.
            currentHp = viewActor.instHeroData.heroAttribtueManager.hp;
            maxHp = viewActor.instHeroData.heroAttribtueManager.maxHp.value;
            currentPercent = (float)(currentHp / maxHp);
            this.m_hpSlider.value = currentPercent;
        }

        public void SetHpValue(double hp)
        {
            currentHp = viewActor.instHeroData.heroAttribtueManager.hp;
            maxHp = viewActor.instHeroData.heroAttribtueManager.maxHp.value;

            BloodBarShowOrHide(true);

            // hp is a delta added to the attribute's current value and floored at zero; for
            // example, current 30 and hp -50 give 0 and an empty slider.
            double newHp = currentHp + hp;
            if (newHp < 0) 
                newHp = 0;

            if (currentHp > newHp)
            {
                currentHp = newHp;
                currentPercent = (float)(currentHp / maxHp);
                this.m_hpSlider.value = currentPercent;
            }
            else
            {
                currentHp = newHp;
                currentPercent = (float)(currentHp / maxHp);
                this.m_hpSlider.value = currentPercent;
            }
        }

        /// <summary>
        /// Timer callback; the string argument is ignored.
        /// </summary>
        private void TimeoutHideBloodBar(string a)
        {
            BloodBarShowOrHide(false);
        }

        public void BloodBarShowOrHide(bool isShow)
        {
            if (isShow)
            {
                // A still-running earlier timer is stopped and removed first, so only the newest
                // countdown hides the bar and it stays visible for timeOut after the latest
                // change.
                if (TimerFactory.GetInstance().IsRunning(curTimeFactoryId))
                {
                    RemoveTimeFactory(curTimeFactoryId);
                }
                curTimeFactoryId = TimerFactory.GetInstance().CreateAndStart(timeOut, TimeoutHideBloodBar, false, false, true);
            }
            gameObject.SetActive(isShow);
        }

        private void RemoveTimeFactory(int id)
        {
            TimerFactory.GetInstance().Stop(id);
            TimerFactory.GetInstance().Remove(id);
        }

        public void Destroy()
        {
            // Leaves the game object as it is; only the pending hide timer is stopped and removed.
            RemoveTimeFactory(curTimeFactoryId);
        }
    }
}
