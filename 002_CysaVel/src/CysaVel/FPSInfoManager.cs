/*
 * Drives the AdvancedFPSCounter overlay through its scene singleton. InitFPSCounter adds the
 * overlay to the scene and sets the label anchors. EnableFPSCounter, DisableFPSCounter and
 * ChangeFPSCounterState then switch the FPS, memory and device-info counters on or off. The on/off
 * state is not stored here but read back from AFPSCounter.Instance.enabled, so the toggle follows
 * any other change to that component. The other methods assume AFPSCounter.Instance already
 * exists, which InitFPSCounter arranges.
 */
using UnityEngine;
using CodeStage.AdvancedFPSCounter;
using CodeStage.AdvancedFPSCounter.Labels;

namespace CysaVel
{
    /// <summary>
    /// A plain class rather than a component, reached through FPSInfoManager.Instance from the
    /// Singleton base.
    /// </summary>
    public class FPSInfoManager : Singleton<FPSInfoManager> {
        public GameObject FPSCounter;


        /// <summary>
        /// 初始化FPSCounter
        /// </summary>
        public void InitFPSCounter()
        {
            AFPSCounter.AddToScene();

            AFPSCounter.Instance.enabled = true;

            AFPSCounter.Instance.fpsCounter.Enabled = true;
            // Anchors are set only here; the enable and disable methods touch only the Enabled
            // flags, so these positions persist across toggles.
            AFPSCounter.Instance.fpsCounter.Anchor = LabelAnchor.UpperCenter;
            AFPSCounter.Instance.memoryCounter.Anchor = LabelAnchor.LowerLeft;
            AFPSCounter.Instance.deviceInfoCounter.Anchor = LabelAnchor.LowerLeft;

            if (Application.isEditor)
            {
                AFPSCounter.Instance.memoryCounter.Enabled = false;
                AFPSCounter.Instance.deviceInfoCounter.Enabled = false;
            }
            else
            {
                AFPSCounter.Instance.memoryCounter.Enabled = false;
                AFPSCounter.Instance.deviceInfoCounter.Enabled = false;
            }
        }

        /// <summary>
        /// 启动FPSCounter
        /// </summary>
        public void EnableFPSCounter()
        {
            AFPSCounter.Instance.enabled = true;
            
            AFPSCounter.Instance.fpsCounter.Enabled = true;

            // In the editor the memory and device-info counters stay off even when enabled; in a
            // build all three counters are shown.
            if (Application.isEditor)
            {
                AFPSCounter.Instance.memoryCounter.Enabled = false;
                AFPSCounter.Instance.deviceInfoCounter.Enabled = false;
            }
            else
            {
                AFPSCounter.Instance.memoryCounter.Enabled = true;
                AFPSCounter.Instance.deviceInfoCounter.Enabled = true;
            }
        }

        /// <summary>
        /// 禁用FPSCounter
        /// </summary>
        public void DisableFPSCounter()
        {
            AFPSCounter.Instance.enabled = false;

            AFPSCounter.Instance.fpsCounter.Enabled = false;
            AFPSCounter.Instance.memoryCounter.Enabled = false;
            AFPSCounter.Instance.deviceInfoCounter.Enabled = false;
        }


        /// <summary>
        /// 判断FPSCounter是否处在启动状态
        /// </summary>
        /// <returns></returns>
        public bool IsEnableFPSCounter()
        {
            return AFPSCounter.Instance.enabled;
        }


        /// <summary>
        /// 切换FPSCounter状态，禁用/启动
        /// </summary>
        public void ChangeFPSCounterState()
        {
            // Keys off the component's enabled flag, which DisableFPSCounter clears and
            // EnableFPSCounter sets.
            if (IsEnableFPSCounter())
            {
                DisableFPSCounter();
            }
            else
            {
                EnableFPSCounter();

            }
        }
    }
}
