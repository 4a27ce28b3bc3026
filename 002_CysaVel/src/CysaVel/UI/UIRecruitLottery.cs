/*
 * Recruit sub-page of the lottery screen. It shows single and ten-draw costs and decides whether a
 * single draw is free, paid with a heroordergoodid item or paid in ruby. It then plays the draw
 * animation before the reward page appears. A click sends a request to LotteryManager, and on
 * success the callback stores the result and MoveAniGo starts the tweens plus the StarChouGo
 * coroutine. That coroutine steps through the box effect, the draw background and the reward page
 * on fixed delays. m_isDrawing rejects clicks from the start of the animation until the reward
 * page opens. Init and Update apply the same three-way layout to the single-draw button, and
 * Update repeats it every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIRecruitLottery : MonoBehaviour
    {
        public GameObject m_HeroPicGM;
        public GameObject m_BoxGM;
        public GameObject m_BtnGM;
        public GameObject m_FreeDecs;
        public UILabel m_FreeDecsLb;
        public GameObject m_TalkGm;
        public UILabel m_TalkLb;
        public GameObject m_OneLbGm;
        public GameObject m_TenLbGm;
        public GameObject m_OneBtn;
        public GameObject m_TenBtn;
        public UILabel m_oneBtnLb;
        public UILabel m_TenBtnLb;

        public UILabel m_FreeLb;

        public UILabel m_OneCountLb;
        public UILabel m_TenCountLb;

        public GameObject m_Bg;
        public GameObject m_StarBg;
        /// <summary>
        /// Public and static so UILotteryPage checks the same item id for its red points.
        /// </summary>
        public static int heroordergoodid = 9001;//招募令物品id
        public UILabel m_heroOrder;
        public GameObject m_heroordergm;
        public GameObject m_oneNeed;

        /// <summary>
        /// Seconds used by every entry and exit tween except the one-second star fade.
        /// </summary>
        private float dur = 0.3f;
        private LotteryData m_Data;

        private Reward m_reward;

        private List<Reward> m_rewards;
        /// <summary>
        /// Selects whether OpenShowRewardPage passes m_rewards or m_reward; each draw callback sets
        /// it together with its result.
        /// </summary>
        private bool m_IsTen = false;
        /// <summary>
        /// True from a draw's reveal until its reward page opens, so no second draw starts meanwhile.
        /// </summary>
        private bool m_isDrawing = false;


        public GameObject m_BoxWg;
        public GameObject m_Ani1;
        public GameObject m_Ani2;
        public GameObject m_Effect;

        public GameObject m_ChouKaBg;
        public GameObject m_ChoukaAni;

        public GameObject m_BgCenter;

        public Camera m_bgCam;
        public UITexture m_texure;
        /// <summary>
        /// Created on first use by ShowChouKaBg and released in OnDestroy.
        /// </summary>
        private RenderTexture m_bgRt;

        public UISprite m_redPoint;

        public void Init()
        {
            m_Data = LotteryManager.Instance.LotteryAllData;
            m_TalkGm.gameObject.SetActive(false);
            m_FreeLb.text = LanguageManager.Instance.GetText("Lottery", "free");
            m_OneBtn.gameObject.SetActive(true);
            m_TenBtn.gameObject.SetActive(true);
            m_OneLbGm.gameObject.SetActive(true);
            m_TenLbGm.gameObject.SetActive(true);
            m_TalkGm.gameObject.SetActive(true);
            m_oneBtnLb.text = LanguageManager.Instance.GetText("Lottery", "recruitOne");
            m_TenBtnLb.text = LanguageManager.Instance.GetText("Lottery", "recruitTen");
            // These costs come from the same LotteryData methods the click handlers compare
            // against the ruby balance.
            m_TenCountLb.text = LotteryData.TenRubyCout().ToString();
            m_OneCountLb.text = LotteryData.OneRubyCout().ToString();

            // The localized text's {0} receives the remaining count wrapped in a color tag pair.
            m_TalkLb.text = string.Format(LanguageManager.Instance.GetText("Lottery", "needMuchTimCanGet"), "[55e92e]" + m_Data.RubyLeftMustCount + "[-]");
            // Priority is a free draw first, then held items, then the ruby price with the
            // free-timer text; OnClickOneRuby picks its request mode in the same order.
            if (m_Data.IsCanFreeRecruit()) //可以免费和招募令只能差一个覆盖
            {
                m_heroordergm.gameObject.SetActive(false);
                m_FreeDecs.gameObject.SetActive(false);
                m_FreeLb.gameObject.SetActive(true);
                m_OneCountLb.gameObject.SetActive(false);
                m_redPoint.gameObject.SetActive(true);
                m_oneNeed.gameObject.SetActive(true);
            }
            else if (GoodsManager.Instance.GetGoodsNum(heroordergoodid) > 0)
            {
                m_FreeDecs.gameObject.SetActive(false);
                m_FreeLb.gameObject.SetActive(false);
                m_OneCountLb.gameObject.SetActive(false);
                m_redPoint.gameObject.SetActive(true);
                m_heroordergm.gameObject.SetActive(true);
                m_heroOrder.gameObject.SetActive(true);
                // Shows held versus needed, e.g. 3 items give "3/1".
                m_heroOrder.text = GoodsManager.Instance.GetGoodsNum(heroordergoodid) + "/" + 1;
                m_oneNeed.gameObject.SetActive(false);
            }
            else
            {
                m_FreeDecs.gameObject.SetActive(true);
                m_FreeDecsLb.text = "[55e92e]" + m_Data.RubyUseFreeTime + " " + LanguageManager.Instance.GetText("Lottery", "canfreeTime") + "[-]";
                m_FreeLb.gameObject.SetActive(false);
                m_OneCountLb.gameObject.SetActive(true);
                m_redPoint.gameObject.SetActive(false);
                m_oneNeed.gameObject.SetActive(true);
            }
            // Cleared so a re-init after a draw accepts clicks again.
            m_isDrawing = false;
            // OpenAni replays the entry tweens and builds another box effect 0.15 s later.
            OpenAni();

        }

        private void CreatBoxEffect()
        {
            GameObject box = UITools.CreatEffect("richman_showup_tj", 0);

            UITools.AddChildSafe(box, m_BoxWg);
            // The effect must have direct children named donghua, donghua2 and Particle; the first
            // loops at rest, and the other two stay hidden until ChouAni.
            m_Ani1 = box.transform.FindChild("donghua").gameObject;
            m_Ani2 = box.transform.FindChild("donghua2").gameObject;
            m_Effect = box.transform.FindChild("Particle").gameObject;
            m_Ani1.gameObject.SetActive(true);
            m_Ani2.gameObject.SetActive(false);
            m_Effect.gameObject.SetActive(false);

        }

        private void OpenAni()
        {
            TweenPosition tweenPosition = (TweenPosition)UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.POS);
            // Hero art slides from x = 100 to (0, -32, 0) while fading in, and the buttons fade in
            // over the same dur.
            tweenPosition.from = new Vector3(100.0f, m_HeroPicGM.transform.localPosition.y, m_HeroPicGM.transform.localPosition.z);
            tweenPosition.to = new Vector3(0f, -32f, 0f);
            tweenPosition.duration = dur;
            tweenPosition.method = UITweener.Method.EaseOut;
            tweenPosition.PlayForward();
            TweenAlpha tweenAlpha = (TweenAlpha)UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.ALPHA);
            tweenAlpha.from = 0f;
            tweenAlpha.to = 1f;
            tweenAlpha.duration = dur;
            tweenAlpha.method = UITweener.Method.EaseOut;
            tweenAlpha.PlayForward();
            TweenAlpha tweenAlpha2 = (TweenAlpha)UITools.AddTweenAni(m_BtnGM, UITools.TweenerType.ALPHA);
            tweenAlpha2.from = 0f;
            tweenAlpha2.to = 1f;
            tweenAlpha2.duration = dur;
            tweenAlpha2.method = UITweener.Method.EaseOut;
            tweenAlpha2.PlayForward();
            m_TalkGm.gameObject.SetActive(true);

            // The box effect is created 0.15 s after the tweens start.
            StartCoroutine(ToInit());
        }

        private IEnumerator ToInit()
        {
            yield return new WaitForSeconds(0.15f);
            CreatBoxEffect();
        }

        /// <summary>
        /// Keeps the single-draw button in step with the free timer each frame. While tokens are
        /// held it shows the same token layout that Init uses.
        /// </summary>
        void Update()
        {
            // Requires Init to have run first, because m_Data is read every frame.
            if (m_Data.IsCanFreeRecruit()) //可以免费和招募令只能差一个覆盖
            {
                m_FreeDecs.gameObject.SetActive(false);
                m_FreeLb.gameObject.SetActive(true);
                m_OneCountLb.gameObject.SetActive(false);
                m_redPoint.gameObject.SetActive(true);
                m_oneNeed.gameObject.SetActive(true);
                m_heroordergm.gameObject.SetActive(false);
            }
            else
            {
                if (GoodsManager.Instance.GetGoodsNum(heroordergoodid) > 0)
                {
                    m_FreeDecs.gameObject.SetActive(false);
                    m_FreeLb.gameObject.SetActive(false);
                    m_OneCountLb.gameObject.SetActive(false);
                    m_redPoint.gameObject.SetActive(true);
                    m_heroordergm.gameObject.SetActive(true);
                    m_heroOrder.gameObject.SetActive(true);
                    m_heroOrder.text = GoodsManager.Instance.GetGoodsNum(heroordergoodid) + "/" + 1;
                    m_oneNeed.gameObject.SetActive(false);
                    // Returning here skips the ruby layout below for this frame.
                    return;
                }
                m_heroordergm.gameObject.SetActive(false);
                m_FreeDecs.gameObject.SetActive(true);
                m_FreeDecsLb.text = "[55e92e]" + m_Data.RubyUseFreeTime + " " + LanguageManager.Instance.GetText("Lottery", "canfreeTime") + "[-]";
                m_FreeLb.gameObject.SetActive(false);
                m_OneCountLb.gameObject.SetActive(true);
                m_redPoint.gameObject.SetActive(false);
                m_oneNeed.gameObject.SetActive(true);
            }
        }

        private void MoveAniGo()
        {
            // Set first, so clicks are refused for the whole animation until OpenShowRewardPage
            // clears the flag.
            m_isDrawing = true;
            //英雄立绘动画
            TweenPosition tweenPosition = (TweenPosition)UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.POS);
            tweenPosition.from = m_HeroPicGM.transform.localPosition;
            // Hero art slides to x = 650 and fades out, the buttons fade out, the box moves to x =
            // 220 after 0.15 s, and the stars fade in over 1 s.
            tweenPosition.to = new Vector3(650f, m_HeroPicGM.transform.localPosition.y, m_HeroPicGM.transform.localPosition.z);
            tweenPosition.duration = dur;
            tweenPosition.method = UITweener.Method.EaseOut;
            tweenPosition.PlayForward();

            TweenAlpha tweenAlpha = (TweenAlpha)UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.ALPHA);
            tweenAlpha.from = 1f;
            tweenAlpha.to = 0f;
            tweenAlpha.duration = dur;
            tweenAlpha.method = UITweener.Method.EaseOut;
            tweenAlpha.PlayForward();

            //按钮区域动画
            TweenAlpha tweenAlpha2 = (TweenAlpha)UITools.AddTweenAni(m_BtnGM, UITools.TweenerType.ALPHA);
            tweenAlpha2.from = 1f;
            tweenAlpha2.to = 0f;
            tweenAlpha2.duration = dur;
            tweenAlpha2.method = UITweener.Method.EaseOut;
            tweenAlpha2.PlayForward();
            m_TalkGm.gameObject.SetActive(false);


            //宝箱动画

            TweenPosition tweenPosition2 = (TweenPosition)UITools.AddTweenAni(m_BoxGM, UITools.TweenerType.POS);
            tweenPosition2.from = tweenPosition2.transform.localPosition;
            tweenPosition2.to = new Vector3(220.0f, tweenPosition2.transform.localPosition.y, tweenPosition2.transform.localPosition.z);
            tweenPosition2.duration = dur;
            tweenPosition2.delay = 0.15f;
            tweenPosition2.method = UITweener.Method.EaseOut;
            tweenPosition2.PlayForward();
            //星星背景动画
            TweenAlpha tweenAlpha3 = (TweenAlpha)UITools.AddTweenAni(m_StarBg, UITools.TweenerType.ALPHA);
            tweenAlpha3.from = 0f;
            tweenAlpha3.to = 1f;
            tweenAlpha3.duration = 1.0f;
            tweenAlpha3.method = UITweener.Method.EaseOut;
            tweenAlpha3.PlayForward();

            // With true, the box opens at 0.4 s, the draw background appears at 3.6 s, the center
            // art at 4.4 s and the reward page at 4.6 s.
            StartCoroutine(StarChouGo(true));
        }

        private IEnumerator StarChouGo(bool isdel)
        {
            if (isdel)
            {
                yield return new WaitForSeconds(0.4f);
                GameAudioMgr.Inst.Play("drawCard2");
                ChouAni();
                yield return new WaitForSeconds(3.2f);
                ShowChouKaBg();
                yield return new WaitForSeconds(0.8f);
                ShowBgCenter();
                yield return new WaitForSeconds(0.2f);
                OpenShowRewardPage();
            }
            else
            {
                // The other path shows the background at 4.0 s and the reward page at 6.2 s, with
                // no sound, box animation or center art.
                yield return new WaitForSeconds(4.0f);
                ShowChouKaBg();
                yield return new WaitForSeconds(2.2f);
                OpenShowRewardPage();
            }

        }

        private void ShowBgCenter()
        {
            m_BgCenter.gameObject.SetActive(true);
        }

        private void ShowChouKaBg()
        {
            // m_ChoukaAni is moved to the UIlottery layer before it is shown.
            UITools.SetLayer(m_ChoukaAni, "UIlottery", true);
            m_ChouKaBg.gameObject.SetActive(true);//打开抽卡背景
            m_ChoukaAni.gameObject.SetActive(true);
            // The first call allocates a 1136x640 render texture with a 24-bit depth buffer for the
            // background camera; later calls reuse it and it is released on destroy.
            if (m_bgRt == null)
            {
                m_bgRt = new RenderTexture(1136, 640, 24);//主背景摄像机渲染
                m_bgRt.antiAliasing = 1;
            }
            // The background camera renders into the texture, and m_texure displays the result.
            m_bgCam.targetTexture = m_bgRt;
            m_texure.mainTexture = m_bgCam.targetTexture;
        }

        void OnDestroy()
        {
            if (m_bgRt != null)
            {
                // The camera is detached only if it still targets this texture, so it does not
                // keep a released one.
                if (m_bgCam != null && m_bgCam.targetTexture == m_bgRt)
                {
                    m_bgCam.targetTexture = null;
                }
                m_bgRt.Release();
                Destroy(m_bgRt);
                m_bgRt = null;
            }
        }

        private void ChouAni()
        {
            // Swaps the resting loop for the opening animation and particles; CreatBoxEffect must
            // have run, which happens 0.15 s after Init.
            m_Ani1.gameObject.SetActive(false);
            m_Ani2.gameObject.SetActive(true);
            m_Effect.gameObject.SetActive(true);
        }

        //打开获取物品页面
        private void OpenShowRewardPage()
        {
            // The reward page receives either the list or the single reward tagged LOTTERYRUBY,
            // and clicks unlock only after that.
            UILotteryGetGoodsPage obj = UIPageManager.Instance.OpenPage("Lottery/UILotteryGetGoodsPage") as UILotteryGetGoodsPage;
            if (m_IsTen)
            {
                obj.Init(m_rewards, UILotteryGetGoodsPage.LotteryGetType.LOTTERYRUBY);
            }
            else
            {
                obj.Init(m_reward, UILotteryGetGoodsPage.LotteryGetType.LOTTERYRUBY);
            }
            m_isDrawing = false;
        }



        #region
        /// <summary>
        /// 招募1次
        /// </summary>
        public void OnClickOneRuby()
        {
            if (m_isDrawing)
            {
                return;
            }
            // Request modes are 2 for free, 3 for an item and 1 for ruby, tried in that order;
            // when none applies, a ruby shortage notice is shown and nothing is sent.
            if (LotteryManager.Instance.LotteryAllData.IsCanFreeRecruit())
            {
                LotteryManager.Instance.RequestOneRubyLottery(2, OneCallBack);
            }
            else if (GoodsManager.Instance.GetGoodsNum(heroordergoodid) > 0)
            {
                LotteryManager.Instance.RequestOneRubyLottery(3, OneCallBack);
            }
            else if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= LotteryData.OneRubyCout())
            {
                LotteryManager.Instance.RequestOneRubyLottery(1, OneCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }


        //一次招募回来 
        private void OneCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // extraObj is taken as a single Reward, and the animation starts only when
                // errorCode is 0.
                m_reward = extraObj as Reward;
                m_IsTen = false;
                MoveAniGo();
            }
        }

        /// <summary>
        /// 招募10次
        /// </summary>
        public void OnClickTenRuby()
        {
            if (m_isDrawing)
            {
                return;
            }
            // The ten-draw has no free or item path; it checks only the ruby balance against
            // TenRubyCout.
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= LotteryData.TenRubyCout())
            {
                LotteryManager.Instance.RequestTenRubyLottery(TenCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }

        //十次招募结果
        private void TenCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // extraObj is taken as a List<Reward> for the ten results.
                m_rewards = extraObj as List<Reward>;
                m_IsTen = true;
                MoveAniGo();
            }
        }
        #endregion
    }
}
