/*
 * Plays the ruby draw sequence on a UIPage. InitRuby stores the rewards and count, attaches the
 * show-up effect and starts OpenRubyAni. That coroutine reveals the effect, renders the draw
 * background through m_bgCam into a new render texture shown by m_texure, reveals the center piece
 * and finally opens the reward page. OnDestroy releases that texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UILotteryEffcet : UIPage
    {
        public GameObject m_RubyGm;
        public GameObject m_ChouKaBg;
        public GameObject m_ChoukaAni;

        public GameObject m_BgCenter;
        public Camera m_bgCam;

        public UITexture m_texure;
        public UIWidget m_RubyAni;

        List<Reward> m_rewards;
        int m_lotteryCount;
        RenderTexture m_bgTexture;
        /// <summary>
        /// The ruby group stays hidden until InitRuby is called.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            m_RubyGm.gameObject.SetActive(false);
        }

        public void InitRuby(int count, List<Reward> rewards)
        {
            m_rewards = rewards;
            m_lotteryCount = count;
            m_RubyGm.gameObject.SetActive(true);
            GameObject t = UITools.CreatEffect("richman_showup_tj", 0f);
            UITools.AddChildSafeAutoDepth(t, m_RubyAni);
            // The effect is attached while its widget is inactive, and OpenRubyAni only shows it
            // after 0.2 s.
            m_RubyAni.gameObject.SetActive(false);
            StartCoroutine(OpenRubyAni());
        }

        /// <summary>
        /// Timeline measured from InitRuby: effect shown at 0.2 s, background at 3.4 s, center at
        /// 4.2 s, reward page at 4.4 s.
        /// </summary>
        IEnumerator OpenRubyAni()
        {
            yield return new WaitForSeconds(0.2f);
            m_RubyAni.gameObject.SetActive(true);
            yield return new WaitForSeconds(3.2f);
            ShowChouKaBg();
            yield return new WaitForSeconds(0.8f);
            ShowBgCenter();
            yield return new WaitForSeconds(0.2f);
            OpenShowRewardPage();
        }

        void ShowChouKaBg()
        {
            // Moves the animation and all its children onto the UIlottery layer before it is
            // shown.
            UITools.SetLayer(m_ChoukaAni, "UIlottery", true);

            m_ChouKaBg.gameObject.SetActive(true);
            m_ChoukaAni.gameObject.SetActive(true);  


            // A new 1136x640 render texture with a 24-bit depth buffer; it is released when the
            // page is destroyed.
            RenderTexture texture = new RenderTexture(1136, 640, 24);
            m_bgTexture = texture;
            // An antiAliasing value of 1 means one sample per pixel, so no multisampling.
            texture.antiAliasing = 1;
            m_bgCam.targetTexture = texture;

            m_texure.mainTexture = m_bgCam.targetTexture;
        }

        void OnDestroy()
        {
            if (m_bgTexture != null)
            {
                m_bgTexture.Release();
                Destroy(m_bgTexture);
            }
        }

        void ShowBgCenter()
        {
            m_BgCenter.gameObject.SetActive(true);
        }


        void InitMoney()
        {

        }

        /// <summary>
        /// More than one draw passes the whole list; a single draw passes only the first reward.
        /// </summary>
        void OpenShowRewardPage()
        {
            UILotteryGetGoodsPage page = UIPageManager.Instance.OpenPage("Lottery/UILotteryGetGoodsPage") as UILotteryGetGoodsPage;
            if (page != null)
            {
                if (m_lotteryCount > 1)
                {
                    page.Init(m_rewards, UILotteryGetGoodsPage.LotteryGetType.LimiHeoRuby);
                }
                else
                {
                    page.Init(m_rewards[0], UILotteryGetGoodsPage.LotteryGetType.LimiHeoRuby);
                }
            }
        }
    }
}
