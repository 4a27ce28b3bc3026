/*
 * Drives the gold draw screen. Init reads the shared LotteryData, fills the button labels and the
 * free-draw notice, then plays the opening tweens while ToInit builds the box effect. A button
 * click checks for a free draw or enough gold, sets m_isDrawing and sends a one or ten draw
 * request to LotteryManager. On a zero error code the callback stores the reward or list, plays
 * the exit tweens and a sound, and StarChouGo opens the reward page after the box animation. Once
 * Init has run, Update keeps the free-draw notice, free label and red point in step with
 * LotteryData every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace CysaVel.UI
{
    public class UIFindLottery : MonoBehaviour
    {
        public GameObject m_HeroPicGM;

        public GameObject m_BoxGM;

        public GameObject m_BtnGM;
        public GameObject m_BoxWg;
        public GameObject m_BoxAni;
        public GameObject m_BoxAni2;
        public GameObject m_Bg;
        public GameObject m_BoxEffect;
        public GameObject m_FreeDecs;
        public UILabel m_FreeDecsLb;
        public GameObject m_OneLbGm;
        public GameObject m_TenLbGm;

        public GameObject m_OneBtn;
        public GameObject m_TenBtn;

        public UILabel m_oneBtnLb;
        public UILabel m_TenBtnLb;

        public UILabel m_FreeLb;
        public UILabel m_OneCountLb;
        public UILabel m_TenCountLb;

        public UISprite m_RedPoint;

        public UILabel m_sayLb;
        public GameObject m_sayGm;

        /// <summary>
        /// Shared lottery state from LotteryManager. It is null until Init runs, which is why
        /// Update waits on m_isGo.
        /// </summary>
        LotteryData m_Data;
        /// <summary>
        /// Set at the end of Init. It gates Update so that Update never reads m_Data before it is
        /// assigned.
        /// </summary>
        bool m_isGo = false;
        /// <summary>
        /// Result of a single draw, read by OpenShowRewardPage when m_IsTen is false.
        /// </summary>
        Reward m_reward;
        /// <summary>
        /// Results of a ten draw, used when m_IsTen is true.
        /// </summary>
        List<Reward> m_rewards;
        /// <summary>
        /// Set by whichever callback last succeeded. It chooses which reward field the reward page
        /// receives.
        /// </summary>
        bool m_IsTen = false;
        /// <summary>
        /// True from a draw request until its reward page opens, so no second draw starts meanwhile.
        /// </summary>
        bool m_isDrawing = false;

        /// <summary>
        /// Duration in seconds shared by the opening and exit tweens, except the one-second
        /// background fade.
        /// </summary>
        float dur = 0.2f;
        /// <summary>
        /// Must run before any click or Update, since both dereference m_Data. It resets
        /// m_isDrawing so that a reopened screen accepts draws again.
        /// </summary>
        public void Init()
        {
            m_sayGm.gameObject.SetActive(false);
            OpenAni();
            m_Data = LotteryManager.Instance.LotteryAllData;
            // The remaining count for the guaranteed hero stone is inserted into the localized
            // text inside an NGUI color tag, which [-] closes.
            m_sayLb.text = string.Format(LanguageManager.Instance.GetText("Lottery", "needmuchtimeCanGetheroStone"), "[55e92e]" + m_Data.MoneyLeftMustCount + "[-]");
            m_FreeLb.text = LanguageManager.Instance.GetText("Lottery", "free");

            m_OneBtn.gameObject.SetActive(true);
            m_TenBtn.gameObject.SetActive(true);
            m_OneLbGm.gameObject.SetActive(true);
            m_TenLbGm.gameObject.SetActive(true);
            m_oneBtnLb.text = LanguageManager.Instance.GetText("Lottery", "findOne");
            m_TenBtnLb.text = LanguageManager.Instance.GetText("Lottery", "findTen");
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= LotteryData.TenMoneyCout())
            {
                m_TenCountLb.text = LotteryData.TenMoneyCout().ToString();
            }
            else
            {
                m_TenCountLb.text = LotteryData.TenMoneyCout().ToString();
            }

            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= LotteryData.OneMoneyCout())
            {
                m_OneCountLb.text = LotteryData.OneMoneyCout().ToString();
            }
            else
            {
                m_OneCountLb.text = LotteryData.OneMoneyCout().ToString();
            }

            // When a free draw is available, the single draw shows the free label instead of its
            // cost and the red point is lit. The notice shows remaining over total: 5 total and 2
            // used gives 3/5.
            if (m_Data.IsCanFreeFind())
            {
                m_FreeDecsLb.text = LanguageManager.Instance.GetText("Lottery", "totleFree") + "  [55e92e]" + (m_Data.TotleFreeMoneyCount - m_Data.UseFreeMoneyCount) + "/" + m_Data.TotleFreeMoneyCount + "[-]";
                m_FreeDecs.gameObject.SetActive(true);
                m_FreeLb.gameObject.SetActive(true);
                m_OneCountLb.gameObject.SetActive(false);
                m_RedPoint.gameObject.SetActive(true);
            }
            else
            {
                // With no free draw now, the notice shows MoneyUseFreeTime with the countdown text
                // while the free timer has not run out, and is hidden otherwise. The gold cost is
                // shown again.
                if (!m_Data.IsMoneyFreeTimeOver())
                {
                    m_FreeDecs.gameObject.SetActive(true);
                    m_FreeDecsLb.text = "[55e92e]" + m_Data.MoneyUseFreeTime + " " + LanguageManager.Instance.GetText("Lottery", "canfreeTime") + "[-]";
                }
                else
                {
                    m_FreeDecs.gameObject.SetActive(false);
                }

                m_FreeLb.gameObject.SetActive(false);
                m_OneCountLb.gameObject.SetActive(true);
                m_RedPoint.gameObject.SetActive(false);
            }
            m_isDrawing = false;
            m_isGo = true;
        }

        /// <summary>
        /// The hero picture slides in from x = 100 to the local origin (y and z also go to 0) while
        /// it and the button group fade in over dur. The box effect follows after ToInit's wait.
        /// </summary>
        void OpenAni()
        {
            TweenPosition tp = UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.POS) as TweenPosition;
            tp.from = new Vector3(100, m_HeroPicGM.transform.localPosition.y, m_HeroPicGM.transform.localPosition.z);
            tp.to = Vector3.zero;
            tp.duration = dur;

            tp.method = UITweener.Method.EaseOut;
            tp.PlayForward();

            TweenAlpha ta = UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.ALPHA) as TweenAlpha;
            ta.from = 0;
            ta.to = 1;
            ta.duration = dur;

            ta.method = UITweener.Method.EaseOut;
            ta.PlayForward();

            TweenAlpha ta3 = UITools.AddTweenAni(m_BtnGM, UITools.TweenerType.ALPHA) as TweenAlpha;
            ta3.from = 0;
            ta3.to = 1;
            ta3.duration = dur;

            ta3.method = UITweener.Method.EaseOut;
            ta3.PlayForward();

            m_sayGm.gameObject.SetActive(true);
            StartCoroutine(ToInit());
        }

        /// <summary>
        /// Waits 0.15 s, then instantiates the box effect under m_BoxWg and looks up its children
        /// named donghua, donghua2 and Particle. BoxEffect(false) then shows donghua2 and hides the
        /// other two until a draw starts.
        /// </summary>
        IEnumerator ToInit()
        {
            yield return new WaitForSeconds(0.15f);
            GameObject t = UITools.CreatEffect("poorman_couka_tj", 0f);
            UITools.AddChildSafe(t, m_BoxWg);
            m_BoxAni = t.transform.FindChild("donghua").gameObject;
            m_BoxAni2 = t.transform.FindChild("donghua2").gameObject;
            m_BoxEffect = t.transform.FindChild("Particle").gameObject;
            BoxEffect(false);
        }

        /// <summary>
        /// Repeats Init's free-draw display each frame, so the notice, countdown and red point
        /// follow changes in LotteryData without reopening the screen.
        /// </summary>
        void Update()
        {
            if (m_isGo)
            {
                if (m_Data.IsCanFreeFind())
                {
                    m_FreeDecsLb.text = LanguageManager.Instance.GetText("Lottery", "totleFree") + "  [55e92e]" + (m_Data.TotleFreeMoneyCount - m_Data.UseFreeMoneyCount) + "/" + m_Data.TotleFreeMoneyCount + "[-]";
                    m_FreeDecs.gameObject.SetActive(true);
                    m_FreeLb.gameObject.SetActive(true);
                    m_OneCountLb.gameObject.SetActive(false);
                    m_RedPoint.gameObject.SetActive(true);
                }
                else
                {
                    // Unlike Init, the countdown here also needs a free draw left: with 5 total
                    // and 5 used it stays hidden even while the timer runs.
                    if (!m_Data.IsMoneyFreeTimeOver() && (m_Data.TotleFreeMoneyCount - m_Data.UseFreeMoneyCount) > 0)
                    {
                        m_FreeDecs.gameObject.SetActive(true);
                        m_FreeDecsLb.text = "[55e92e]" + m_Data.MoneyUseFreeTime + " " + LanguageManager.Instance.GetText("Lottery", "canfreeTime") + "[-]";
                    }
                    else
                    {
                        m_FreeDecs.gameObject.SetActive(false);
                    }

                    m_FreeLb.gameObject.SetActive(false);
                    m_OneCountLb.gameObject.SetActive(true);
                    m_RedPoint.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Exit tweens after a successful draw. The hero slides to x = 480 and fades out, the
        /// buttons fade from their current alpha, the box moves to x = 200 after a 0.15 s delay and
        /// the background fades in over one second. StarChouGo then runs the box opening.
        /// </summary>
        void MoveAniGo()
        {
            TweenPosition tp = UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.POS) as TweenPosition;
            tp.from = m_HeroPicGM.transform.localPosition;
            tp.to = new Vector3(480, m_HeroPicGM.transform.localPosition.y, m_HeroPicGM.transform.localPosition.z);
            tp.duration = dur;
            
            tp.method = UITweener.Method.EaseOut;
            tp.PlayForward();
            
            TweenAlpha ta = UITools.AddTweenAni(m_HeroPicGM, UITools.TweenerType.ALPHA) as TweenAlpha;
            ta.from = 1;
            ta.to = 0;
            ta.duration = dur;
            
            ta.method = UITweener.Method.EaseOut;
            ta.PlayForward();

            TweenAlpha ta2 = UITools.AddTweenAni(m_BtnGM, UITools.TweenerType.ALPHA) as TweenAlpha;
            // Starting from the current alpha avoids a jump if the opening fade has not finished
            // yet.
            ta2.from = m_BtnGM.GetComponent<UISprite>().alpha;
            ta2.to = 0;
            ta2.duration = dur;
            
            ta2.method = UITweener.Method.EaseOut;
            ta2.PlayForward();

            TweenPosition ta4 = UITools.AddTweenAni(m_BoxGM, UITools.TweenerType.POS) as TweenPosition;
            ta4.from = ta4.gameObject.transform.localPosition;
            ta4.to = new Vector3(200, ta4.gameObject.transform.localPosition.y, ta4.gameObject.transform.localPosition.z);
            ta4.duration = dur;
            ta4.delay = 0.15f;
            
            ta4.method = UITweener.Method.EaseOut;
            ta4.PlayForward();

            TweenAlpha ta5 = UITools.AddTweenAni(m_Bg, UITools.TweenerType.ALPHA) as TweenAlpha;
            ta5.from = 0;
            ta5.to = 1;
            ta5.duration = 1;
            
            ta5.method = UITweener.Method.EaseOut;
            ta5.PlayForward();

            m_sayGm.gameObject.SetActive(false);
            StartCoroutine(StarChouGo(true));
        }

        /// <summary>
        /// With isdel true it waits 0.2 s, starts the opening animation and opens the reward page
        /// 3.2 s later, 3.4 s after the callback. With false it starts at once and waits 5 s.
        /// </summary>
        IEnumerator StarChouGo(bool isdel)
        {
            if (isdel)
            {
                yield return new WaitForSeconds(0.2f);
                
                BoxEffect(true);
                
                yield return new WaitForSeconds(3.2f);
                
                OpenShowRewardPage();
            }
            else
            {
                BoxEffect(true);
                
                yield return new WaitForSeconds(5f);
                
                OpenShowRewardPage();
            }
        }

        /// <summary>
        /// True shows donghua and the particles and hides donghua2; false does the reverse. Only
        /// m_BoxEffect is null-checked, so m_BoxAni and m_BoxAni2 must already be set, either by
        /// the inspector or by ToInit.
        /// </summary>
        void BoxEffect(bool isOpen)
        {
            if (m_BoxEffect != null)
            {
                m_BoxEffect.gameObject.SetActive(isOpen);
            }

            m_BoxAni.gameObject.SetActive(isOpen);
            m_BoxAni2.gameObject.SetActive(!isOpen);
        }

        /// <summary>
        /// Passes m_rewards to the reward page after a ten draw and m_reward after a single draw.
        /// It then clears m_isDrawing, ending the lock that the click began.
        /// </summary>
        void OpenShowRewardPage()
        {
            UILotteryGetGoodsPage page = UIPageManager.Instance.OpenPage("Lottery/UILotteryGetGoodsPage") as UILotteryGetGoodsPage;
            if(m_IsTen)
            {
                page.Init(m_rewards, UILotteryGetGoodsPage.LotteryGetType.LOTTERYGOLD);
            }
            else
            {
                page.Init(m_reward, UILotteryGetGoodsPage.LotteryGetType.LOTTERYGOLD);
            }
            m_isDrawing = false;
        }
        #region button
        /// <summary>
        /// Ignored while a draw is in progress. A free draw skips the gold check; otherwise the
        /// balance must cover OneMoneyCout, or a not-enough-gold notice is shown and nothing is
        /// sent.
        /// </summary>
        public void OnClickOneMoney()
        {
            if (m_isDrawing)
            {
                return;
            }
            if (m_Data.IsCanFreeFind())
            {
                m_isDrawing = true;
                // IsCanFreeFind is read again here and passed along, so the request states whether
                // this draw is free.
                LotteryManager.Instance.RequestOneMoneyLottery(m_Data.IsCanFreeFind(),OneCallBack);
            }
            else
            {
                if(UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= LotteryData.OneMoneyCout())
                {
                    m_isDrawing = true;
                    LotteryManager.Instance.RequestOneMoneyLottery(m_Data.IsCanFreeFind(),OneCallBack);
                }
                else
                {
                    AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
                }
            }
        }

        /// <summary>
        /// Request callback for a single draw. On errorCode 0, extraObj is taken as one Reward.
        /// </summary>
        void OneCallBack(int errorCode, object extraObj, object customObj)
        {
            // On a nonzero error code the screen stays as it is and no animation plays.
            if (errorCode == 0)
            {
                m_reward = extraObj as Reward;
                m_IsTen = false;
                MoveAniGo();
                GameAudioMgr.Inst.Play("drawCard");
            }
            else
            {
                // Releasing the lock lets the player retry after a failed request.
                m_isDrawing = false;
            }
        }

        /// <summary>
        /// Ten draws have no free path: the balance must cover TenMoneyCout before the request is
        /// sent.
        /// </summary>
        public void OnClickTenMoney()
        {
            if (m_isDrawing)
            {
                return;
            }
            if(UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= LotteryData.TenMoneyCout())
            {
                m_isDrawing = true;
                LotteryManager.Instance.RequestTenMoneyLottery(TenCallBack);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
            }
        }

        void TenCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The as-cast yields null if extraObj is not a list of rewards.
                m_rewards = extraObj as List<Reward>;
                m_IsTen = true;
                MoveAniGo();
                GameAudioMgr.Inst.Play("drawCard");
            }
            else
            {
                m_isDrawing = false;
            }
        }

        #endregion
    }
}
