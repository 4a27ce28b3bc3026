/*
 * Runs the escort cart's range checks on each ordered update. It acts only for the cart owned by
 * the local player. When the player strays past a configured distance, it sets the shared
 * TruckManager flag and records a deadline. While the flag is set, it repeats a warning popup on
 * an interval and shows a countdown label on the home page. Coming back in range clears the flag
 * and the label.
 */
using Battle.Engine;
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace Battle
{
    public class TruckModel : ModelBase
    {
        private float m_time;
        private float m_targetTime;
        private TruckCdTimeLabCtrl ctrl;

        public override void Init(ViewActor actor)
        {
            base.Init(actor);
            // m_time starts at 0, so the first warning pops up as soon as the flag turns on. The
            // shared flag is reset with each new cart.
            m_time = 0;
            TruckManager.Instance.IsShowCdTime = false;
            actor.modelActive = true;
        }

        public override void OrderUpdate()
        {
            // Only the local player's cart drives the shared flag, the popup and the countdown.
            if (SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid != actor.instHeroData.player.belongGuid)
                return;

            UpdateDistance();

            UpdateMsgBox();

            UpdateCdTime();
        }

        private void UpdateDistance()
        {
            // The distance stays 0 when the cart is dead, which counts as in range and so clears
            // the flag.
            float distance = 0;
            if (!actor.IsDead && SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid == actor.instHeroData.player.belongGuid)
            {
                distance = Vector3.Distance(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject.transform.position,
                    actor.gameObject.transform.position);
            }

            float maxDistance = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TruckToPlayerMaxDistance);
            if (distance > maxDistance)
            {
                if (!TruckManager.Instance.IsShowCdTime)
                {
                    TruckManager.Instance.IsShowCdTime = true;
                    // The deadline is set only when the flag turns on, so it does not move while
                    // the player stays away. For example, time 100 with a maximum of 60 gives a
                    // deadline of 160.
                    m_targetTime = SceneManager.Instance.time + ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TruckStopMaxTime);
                }
            }
            else if (TruckManager.Instance.IsShowCdTime)
            {
                TruckManager.Instance.IsShowCdTime = false;
                // Setting the deadline to now makes any later countdown read "00:00" until a new
                // deadline is set.
                m_targetTime = SceneManager.Instance.time;
            }
        }

        private void UpdateMsgBox()
        {
            if (TruckManager.Instance.IsShowCdTime)
            {
                // m_time counts down by deltaTime only while the flag is set. With a check time of
                // 5, a popup appears, then another about 5 seconds later. Leftover time carries
                // into the next time the player is out of range.
                if (m_time <= 0)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Truck", "chujie"));
                    m_time = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TruckCheckTime);
                }
                m_time -= actor.manager.deltaTime;
            }
        }

        private void UpdateCdTime()
        {
            if (TruckManager.Instance.IsShowCdTime)
            {
                var page = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
                if (page != null)
                {
                    // The label control is fetched again each update while the flag is set. It
                    // stays cached so the label can be cleared once the flag turns off.
                    ctrl = page.GetUICtrlByKay("UI/Pages/Home/TruckCdTimeLab") as TruckCdTimeLabCtrl;
                    if (ctrl != null)
                    {
                        var str = LanguageManager.Instance.GetText("Truck", "cdTime") + GetCdTimeDesc();
                        ctrl.SetLab(str);
                    }
                }
            }
            else if (ctrl != null)
            {
                ctrl.SetLab(string.Empty);
            }
        }

        private string GetCdTimeDesc()
        {
            // The remaining time is truncated to whole seconds, so 159.7 minus 100 gives 59. Zero
            // or less shows "00:00".
            int cdTime = (int)(m_targetTime - SceneManager.Instance.time);
            if (cdTime > 0)
            {
                return UICommon.DivisionTimeDescFormat_Minute1(cdTime);
            }
            return "00:00";
        }

        public override void DestroyModel()
        {
            // The countdown label is cleared before the base teardown so it does not outlive the
            // cart.
            if (ctrl != null)
            {
                ctrl.SetLab(string.Empty);
            }
            base.DestroyModel();
        }
    }
}
