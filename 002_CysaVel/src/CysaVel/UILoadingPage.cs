/*
 * Loading screen with a simulated progress bar. DoOpen picks a random background, decides whether
 * the logo is shown and picks a random tip, then resets the slider. On every frame, Update moves
 * the slider forward on a fixed curve and uses its value to set the fill of the left and right
 * pictures, the fill of the bar head and the position of the bar head.
 */
namespace CysaVel
{
    using System;
    using UnityEngine;

    public class UILoadingPage : UI.UIPage
    {
        public UISprite m_loadingBar;
        public UISprite m_loadingBarHead;
        public UISlider slider;
        public UITextureWrap m_bgTexture;
        public UISprite m_sliderFg;
        public GameObject m_leftPic;
        public GameObject m_rightPic;
        public UILabel m_desLab;
        public UITexture m_logo;
        private int m_width;
        private int m_fullWidth = 820;
        private int m_minWidth = 78;
        private float m_startPos;
        public GameObject m_tipgm;

        protected override void DoOpen()
        {
            base.DoOpen();
            BuffManager.Instance().ClearLongBuffId();
            int bgIndex = 0;
            if ((Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._FT)) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
            {
                // Random.Range with int arguments excludes the upper bound, so these languages get
                // background 3, 4 or 5 and the others get background 1 to 5.
                bgIndex = UnityEngine.Random.Range(3, 6);
            }
            else
            {
                bgIndex = UnityEngine.Random.Range(1, 6);
            }
            this.m_bgTexture.ResourcePath = "Picture/UILoadingBg_" + bgIndex.ToString();
            this.m_logo.MakePixelPerfect();
            // The logo is hidden either for a special channel or for the _HG language.
            if (PlatformSDK.Instance.IsSpecialChannelHide())
            {
                this.m_logo.gameObject.SetActive(false);
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                this.m_logo.gameObject.SetActive(false);
            }
            // 0x460 is 1120, the horizontal distance in local units that the bar head travels as
            // the slider goes from 0 to 1.
            this.m_width = 0x460;
            this.slider.value = 0f;
            this.m_desLab.text = CysaVel.UI.UICommon.GetRandLoadingTips();
            this.SetTip();
        }

        private void SetTip()
        {
        }

        public override void DoClose()
        {
            base.DoClose();
        }

        private void LateUpdate()
        {
        }

        /// <summary>
        /// Stores the head's starting x position, which Update uses as the origin, and starts the
        /// slider at 0.15.
        /// </summary>
        private void Start()
        {
            Vector3 localPosition = this.m_loadingBarHead.transform.localPosition;
            this.m_startPos = localPosition.x;
            this.slider.value = 0.15f;
        }

        /// <summary>
        /// Progress is simulated rather than measured. Up to 0.3 it jumps 0.15 per frame, from 0.3
        /// to 0.8 it rises 2 per second, and from 0.8 to 0.92 it rises 0.2 per second. Once it
        /// reaches 0.92 it stops rising, so the bar never fills by itself.
        /// </summary>
        private void Update()
        {
            if (this.slider.value <= 0.3f)
            {
                this.slider.value += 0.15f;
            }
            else if ((this.slider.value > 0.3f) && (this.slider.value <= 0.8f))
            {
                this.slider.value += Time.smoothDeltaTime * 2f;
            }
            else if ((this.slider.value > 0.8f) && (this.slider.value < 0.92f))
            {
                this.slider.value += Time.smoothDeltaTime / 5f;
            }
            // The left picture fills across 4.2% to 31.5% of progress; for example 20% gives (20 -
            // 4.2) / 27.3, about 0.58, and the fill is capped at 1.
            if ((this.slider.value * 100f) >= 4.2f)
            {
                float leftFill = ((this.slider.value * 100f) - 4.2f) / 27.3f;
                if (leftFill > 1f)
                {
                    leftFill = 1f;
                }
                this.m_leftPic.GetComponent<UISprite>().fillAmount = leftFill;
                this.m_leftPic.gameObject.SetActive(true);
            }
            // The head sprite fills over the first 10% of progress and stays full after that.
            if (this.slider.value <= 0.1)
            {
                this.m_loadingBarHead.GetComponent<UISprite>().fillAmount = this.slider.value / 0.1f;
            }
            else
            {
                this.m_loadingBarHead.GetComponent<UISprite>().fillAmount = 1f;
            }
            // The right picture fills across 69.8% to about 96.7% of progress; for example 85%
            // gives (85 - 69.8) / 26.9, about 0.57.
            if ((this.slider.value * 100f) >= 69.8f)
            {
                float rightFill = ((this.slider.value * 100f) - 69.8f) / 26.899994f;
                if (rightFill > 1f)
                {
                    rightFill = 1f;
                }
                this.m_rightPic.GetComponent<UISprite>().fillAmount = rightFill;
                this.m_rightPic.gameObject.SetActive(true);
            }
            // The head x is startPos - 100 + value * 1120; for example a slider value of 0.5 puts
            // it at startPos + 460.
            this.m_loadingBarHead.transform.localPosition = new Vector3(((this.m_startPos - 100f) + (this.slider.value * this.m_width)), 0f, 0f);
        }
    }
}
