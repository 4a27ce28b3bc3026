/*
 * Plays an experience-gain animation on a slider and a +N label while a hero moves from one level
 * and experience amount to another. Init works out the net experience gained and a fixed step per
 * frame. Each Update then adds that step to the bar, rolls the bar over at each level threshold
 * and reports every new level through the callback. This continues until the counted gain reaches
 * the total.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class AutoUpSlider : MonoBehaviour
    {
        public UILabel m_Num;
        public UISlider m_Slider;
        private UpDel m_Del;

        private Hero m_FromHero;
        private Hero m_ToHero;
        private bool m_IsCan;

        private int m_CurLv;
        private float m_CurExp;
        private float m_CurExpLb;
        private float m_Speed;
        private float m_Totle;
        /// <summary>
        /// The gain is split into steps of total/100 added once per frame, so the count-up lasts
        /// about 100 frames whatever the frame rate.
        /// </summary>
        private float m_AniTime = 100f;

        public void Init(Hero from, Hero to, UpDel callBack)
        {
            m_Del = callBack;

            m_FromHero = from;
            m_ToHero = to;

            m_CurLv = m_FromHero.Level;
            m_CurExp = m_FromHero.LevelExp;
            m_CurExpLb = 0;
            m_Totle = 0;

            float totleExp = 0f;
            // Sums GetLevelUpNeedExp over every level from the start level through the end level,
            // inclusive.
            for (int i = m_FromHero.Level; i <= m_ToHero.Level; i++)
                totleExp += m_FromHero.GetLevelUpNeedExp(i + 1);

            //前等级到下级  当前经验
            float fromHeroNeed = m_ToHero.GetLevelUpNeedExp(m_ToHero.Level + 1);
            float toHeroNeed = m_FromHero.GetLevelUpNeedExp(m_FromHero.Level + 1);
            // Subtracting the start's existing experience and the end level's remaining need
            // leaves the net gain. Example: start at level 1 with 20, end at level 2 with 30,
            // needs 100 and 200 give 300 - (20 + 170) = 110.
            totleExp = totleExp - (from.LevelExp + (fromHeroNeed - to.LevelExp));

            m_Totle = totleExp;
            m_Speed = m_Totle / m_AniTime;

            m_IsCan = true;
        }

        private void Update()
        {
            if (m_IsCan)
                RefreshData();
        }

        private void RefreshData()
        {
            m_Slider.value = m_CurExp / m_FromHero.GetLevelUpNeedExp(m_CurLv + 1);
            m_Num.text = "+" + ((int)m_CurExpLb).ToString();
            // Once the shown gain reaches the total, any level-ups not yet reached are applied,
            // the bar is set to the destination experience, and updates stop. A gain of 0 ends on
            // the first frame.
            if (m_CurExpLb >= m_Totle)
            {
                while (m_CurLv < m_ToHero.Level)
                    UpToDo();
                m_CurExp = m_ToHero.LevelExp;
                m_Slider.value = m_CurExp / m_FromHero.GetLevelUpNeedExp(m_CurLv + 1);
                m_IsCan = false;
                return;
            }

            // Rolls over at most one level per frame when the bar reaches the current level's
            // need, keeping the surplus.
            if (m_CurExp - m_FromHero.GetLevelUpNeedExp(m_CurLv + 1) >= 0)
            {
                UpToDo();
            }
            m_CurExp += m_Speed;
            m_CurExpLb += m_Speed;
        }

        private void UpToDo()
        {
            // Never goes past the destination level, so the callback fires once for each level
            // gained.
            if (m_CurLv < m_ToHero.Level)
            {
                m_CurExp = m_CurExp - m_FromHero.GetLevelUpNeedExp(m_CurLv + 1);
                m_CurLv += 1;

                if (m_Del != null)
                    m_Del(m_CurLv);
            }
        }

        public delegate void UpDel(int lv);
    }
}
