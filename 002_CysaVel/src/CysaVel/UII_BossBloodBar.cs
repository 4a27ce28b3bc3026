/*
 * Shows a boss HP bar and, for world bosses, a countdown label. The isFuBenBoss flag splits the
 * modes: when it is set, Update and ReFreshBossStage do nothing, and only the show/hide methods
 * and the protect-time pass-throughs act. For a world boss, Update reads WorldBossManager each
 * frame to choose the waiting-to-start text, the active-time text or hidden labels.
 * ReFreshBossStage copies the left and total HP into the bar.
 */
using UnityEngine;
using Battle;
using CysaVel.PB;

namespace CysaVel
{
    public class UII_BossBloodBar : MonoBehaviour
    {
        public UISlider bloodSlider;
        public UILabel bloodTxt;
        public UILabel countDownTxt;
        public UILabel countDownValue;
        public FloatProtectTime floatProtectTime;

        public bool isFuBenBoss;

        public void Open()
        {

        }

        void Update()
        {
            if (!isFuBenBoss)
            {
                // Waiting to start takes priority over the open state. In both cases the value
                // label's visibility is left as it was set earlier, e.g. by SetBossBarShow.
                if (WorldBossManager.Instance.IsWaitBattle)
                {
                    countDownTxt.gameObject.SetActive(true);
                    countDownTxt.text = LanguageManager.Instance.GetText("worldboss", "startCD");
                    countDownValue.text = WorldBossManager.Instance.BattleWaitTimeDecs;
                }
                else
                if (WorldBossManager.Instance.WorldBossStage == UI.WorldBossState.HaveOpen)
                {
                    countDownTxt.gameObject.SetActive(true);
                    countDownTxt.text = LanguageManager.Instance.GetText("worldboss", "activeCD");
                    countDownValue.text = WorldBossManager.Instance.DonwTimeDecs;
                }
                else
                {
                    countDownTxt.gameObject.SetActive(false);
                    countDownValue.gameObject.SetActive(false);
                }
            }
        }

        public void ReFreshBossStage()
        {
            if (!isFuBenBoss)
            {
                SetBossStage(true);

                // The bar value is left HP over total HP, so 2500 of 10000 gives 0.25; the text
                // truncates both numbers to whole values.
                bloodSlider.value = WorldBossManager.Instance.BossLeftHp / WorldBossManager.Instance.BossTotalHp;
                bloodTxt.text = "" + (int)WorldBossManager.Instance.BossLeftHp + " /" + (int)WorldBossManager.Instance.BossTotalHp;

            }
        }

        public void SetBossStage(bool iscan)
        {
            bloodSlider.gameObject.SetActive(iscan);
            bloodTxt.gameObject.SetActive(iscan);
        }

        /// <summary>
        /// The HP bar is always shown here; the flag only controls the two countdown labels.
        /// </summary>
        public void SetBossBarShow(bool flag)
        {
            bloodSlider.gameObject.SetActive(true);
            bloodTxt.gameObject.SetActive(true);
            countDownTxt.gameObject.SetActive(flag);
            countDownValue.gameObject.SetActive(flag);
        }

        public void SetFloatProtectTime(float time, Void_Void call)
        {
            if (floatProtectTime != null)
            {
                floatProtectTime.ShowFloatProtectTime(time, call);
            }
        }

        public void SetFloatProtectShow(bool isShow)
        {
            if (floatProtectTime != null)
            {
                floatProtectTime.SetFloatProtectShow(isShow);

            }
        }
    }
}
