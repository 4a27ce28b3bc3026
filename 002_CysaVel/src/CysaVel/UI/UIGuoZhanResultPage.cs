/*
 * Shows the end-of-country-war result in two stages on one page. InitData fills stage one: the
 * title effect and background chosen by the war result, the grade effect, the reward icons, and,
 * after a win or a tie, the captain model playing its victory animation. In stage one the leave
 * button requests the kill ranking, and the callback builds the stage-two rank lists and slides
 * them in. In stage two the same button asks to leave the battle. The model's delayed loop
 * animation runs on a timer whose id is kept so that DoClose can cancel it.
 */
using UnityEngine;
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIGuoZhanResultPage : UIPage
    {
        public GameObject m_bgWin;
        public GameObject m_bgLose;
        public SCWarEndResultPanel m_msg;
        public UIWidget m_effectAnchor;
        public UIWidget m_performAnchor;
        public UIWidget m_modelAnchor;

        public UILabel m_labPerformTitle;
        public UILabel m_labTotalPerform;
        public UILabel m_labKill;
        public UILabel m_labJungong;
        public UILabel m_labDead;

        public UILabel m_lbKillText;
        public UILabel m_lbJungongText;
        public UILabel m_lbDeadText;
        public UILabel m_lbZhanchangReward;

        public UIGrid m_grid;

        public GameObject m_OneStage;
        public GameObject m_TwoStage;
        public UILabel m_levaeLb;
        public UILabel m_titlelb;
        public UILabel m_qinTile;
        public UILabel m_jinTitle;
        public UILabel m_Decs;

        public UIGrid m_qinRank;
        public UIGrid m_jinRank;
        /// <summary>
        /// This holds 1 or 2 and decides what OnLeaveClick does. It is set only through SetStage,
        /// which also changes the button text.
        /// </summary>
        int m_stage;

        /// <summary>
        /// The value -1 means no animation timer is pending.
        /// </summary>
        int m_aniTimerId = -1;

        /// <summary>
        /// The numeric values match the markLevel field sent in the result message.
        /// </summary>
        enum MarkLevel
        {
            LowLevel = 1,
            MidLevel = 2,
            UpperLevel = 3
        }

        /// <summary>
        /// This is the page's entry point. It must be called before any click, because every loader
        /// reads m_msg.
        /// </summary>
        public void InitData(SCWarEndResultPanel msg)
        {
            m_msg = msg;

            m_OneStage.gameObject.SetActive(true);
            m_TwoStage.gameObject.SetActive(false);
            this.SetStage(1);
            LoadTitleEffectAndBg();
            LoadPerform();
            LoadReward();
            LoadModel();

            m_lbKillText.text = LanguageManager.Instance.GetText("countryWar", "killnum");
            m_lbJungongText.text = LanguageManager.Instance.GetText("countryWar", "jungongNum");
            m_lbDeadText.text = LanguageManager.Instance.GetText("countryWar", "deadnum");
            m_lbZhanchangReward.text = LanguageManager.Instance.GetText("countryWar", "battleReward");
            m_labKill.text = m_msg.killNum.ToString();
            m_labJungong.text = m_msg.killJunGong.ToString();
            m_labDead.text = m_msg.beKilledTimes.ToString();
            m_labPerformTitle.text = LanguageManager.Instance.GetText("countryWar", "battleBiaoxian");
            m_labTotalPerform.text = LanguageManager.Instance.GetText("countryWar", "biaoxianScore") + m_msg.performMark.ToString();
        }

        private void SetStage(int s)
        {
            switch (s)
            {
                case 1:
                    m_levaeLb.text = LanguageManager.Instance.GetText("breakThrough", "nextStep");
                    break;
                case 2:
                    m_levaeLb.text = LanguageManager.Instance.GetText("breakThrough", "clickToLeave");
                    break;
                default:
                    break;
            }
            m_stage = s;
        }

        private void LoadTitleEffectAndBg()
        {
            // Results 0 to 2 show the win background and results 3 to 4 the lose background. Any
            // other value keeps the first effect but shows the lose background, because isWin
            // starts false.
            bool isWin = false;
            string titleEffect = "guozhan_bothwin_tj";
            switch (m_msg.warResult)
            {
                case 0: // 共同
                    titleEffect = "guozhan_bothwin_tj";
                    isWin = true;
                    break;
                case 1:  // 胜
                    titleEffect = "guozhan_win_tj";
                    isWin = true;
                    break;
                case 2:  // 大胜
                    titleEffect = "guozhan_bigwin_tj";
                    isWin = true;
                    break;
                case 3:  // 败
                    titleEffect = "guozhan_lose_tj";
                    isWin = false;
                    break;
                case 4:  // 大败
                    titleEffect = "guozhan_biglose_tj";
                    isWin = false;
                    break;
                default:
                    break;
            }

            GameObject titleFx = UITools.CreatObj("Effect/UI/" + titleEffect);
            UITools.AddChildSafeAutoDepth(titleFx, m_effectAnchor);
            m_bgWin.SetActive(isWin);
            m_bgLose.SetActive(!isWin);
        }

        private void LoadPerform()
        {
            // An unknown markLevel falls back to the upper-grade effect.
            string markFx = "mf_guozhan_you";
            switch (m_msg.markLevel)
            {
                case (int)MarkLevel.UpperLevel:
                    markFx = "mf_guozhan_you";
                    break;
                case (int)MarkLevel.MidLevel:
                    markFx = "mf_guozhan_liang";
                    break;
                case (int)MarkLevel.LowLevel:
                    markFx = "mf_guozhan_cha";
                    break;
                default:
                    break;
            }

            GameObject titleFx = UITools.CreatObj("Effect/UI/" + markFx);
            UITools.AddChildSafeAutoDepth(titleFx, m_performAnchor);
        }

        private void LoadReward()
        {
            var rewards = m_msg.rewards;
            foreach (var r in rewards)
            {
                // Each reward is copied into a Reward, drawn at 80% scale, and given a goods tip.
                ItemIcon item = IconFact.CreateRewardItemIcon(new Reward(r.classId, r.objId, r.number));
                UITools.AddChild(item.gameObject, m_grid.gameObject);
                item.SetShowGoodsTip();
                item.transform.localScale = Vector3.one * 0.8f;
            }
            m_grid.Reposition();
        }

        public void OnLeaveClick()
        {
            // Stage 1 asks the server for the ranking. Stage 2 requests leaving, and the page is
            // not closed here.
            if (m_stage == 1)
            {
                CountryManager.Instance.GetCountryWarResultRank(GetRankCallBack);
            }
            else if (m_stage == 2)
            {
                SceneManager.Instance.RequestLeaveCountryBttle();
            }
        }

        private void GetRankCallBack(int errorCode, object extraObj, object customObj)
        {
            // On an error the stage stays 1, so the next click requests the ranking again.
            if (errorCode == 0)
            {
                List<CountryWarReusltRankInfo> rank = (List<CountryWarReusltRankInfo>)extraObj;
                // A null list still moves the page to stage 2. The next click then leaves the
                // battle, although the rank panel was never shown.
                if (rank != null)
                {
                    ChangeTwoStage(rank);
                }
                this.SetStage(2);
            }
        }

        private void ChangeTwoStage(List<CountryWarReusltRankInfo> ranks)
        {
            // Both grids are emptied first, so a repeated call does not stack duplicate rows.
            UITools.CleanParentChlid(m_jinRank.gameObject);
            UITools.CleanParentChlid(m_qinRank.gameObject);
            m_titlelb.text = LanguageManager.Instance.GetText("countryWar", "killrank");
            m_qinTile.text = LanguageManager.Instance.GetText("rank", "countryQi");
            m_jinTitle.text = LanguageManager.Instance.GetText("rank", "countryJin");
            m_Decs.text = LanguageManager.Instance.GetText("countryWar", "rankdecs");
            foreach (CountryWarReusltRankInfo r in ranks)
            {
                var item = UITools.CreatObj("UI/Pages/GuoZhan/CountryResultRankCell").GetComponent<CountryResultRankCell>();
                item.Init(r);
                // Country 1 rows go into the Jin grid and all other country values go into the Qi
                // grid. This matches the two grid titles set above.
                if (r.country == 1)
                {
                    UITools.AddChild(item.gameObject, m_jinRank.gameObject);
                }
                else
                {
                    UITools.AddChild(item.gameObject, m_qinRank.gameObject);
                }
            }

            m_jinRank.enabled = true;
            m_jinRank.Reposition();

            m_qinRank.enabled = true;
            m_qinRank.Reposition();

            ChageAni();
        }

        public void ChageAni()
        {

            m_OneStage.gameObject.SetActive(false);
            m_TwoStage.gameObject.SetActive(true);
            // The panel is placed 1200 units to the right, and the tween starts from that
            // position. The tween then slides the panel to the origin in 0.2 seconds.
            m_TwoStage.gameObject.transform.localPosition = new Vector3(1200, 0, 0);
            var e = UITools.AddTweenAni(m_TwoStage.gameObject, UITools.TweenerType.POS) as TweenPosition;
            e.from = m_TwoStage.gameObject.transform.localPosition;
            e.to = new Vector3(0, 0, 0);
            e.duration = 0.2f;
            e.PlayForward();

        }

        private void LoadModel()
        {
            // 只在胜利和共同时显示
            if (m_msg.warResult >= 3)
            {
                return;
            }

            // The model is the current player's MMO captain hero, and anything already under the
            // anchor is removed first.
            Player player = UserManager.Instance.CurPlayer;
            Hero captain = player.GetHero(player.MMOCaptainHeroId);
            UITools.CleanParentChlid(m_modelAnchor.gameObject);
            {
                GameObject heroModel = EquipChangeMgr.Clone().CreateHeroActor(captain, m_modelAnchor.gameObject, true);
                UITools.SetLayer(heroModel, "UI");
                UITools.FixMaterialBug(heroModel);
                heroModel.transform.localRotation = Quaternion.identity;
                heroModel.transform.localPosition = new Vector3(0, 0, -300);    // 近处加载，保证不跳近

                // 放大到与战斗界面的比例相同
                DictHero.Model heroModelInfo = DictDataManager.Instance.dictHero.GetModel(captain.Id);
                // The scale is multiplied by the dictionary's UI scale and then by 300. For
                // example, a base scale of 1 with scaleInUI 0.5 becomes 150.
                Vector3 targetScale = heroModel.transform.localScale * heroModelInfo.scaleInUI * 300;
                heroModel.transform.localScale = targetScale;

                heroModel.transform.localEulerAngles = new Vector3(0, 180, 0);
                UITools.PlayModelAni(captain.Model.resoureName, heroModel, WrapMode.Once, "victory");

                // 设置延时循环攻击
                string modelName = DictDataManager.Instance.dictHero.GetModel(captain.Id).resoureName;
                // The victory clip length is in seconds and is converted to milliseconds for the
                // timer. For example, 1.5 becomes 1500 ms, after which "combat" plays on loop.
                double victoryLen = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(modelName, "victory").animLength;
                m_aniTimerId = TimerFactory.GetInstance().CreateAndStart((int)(victoryLen * 1000), (string str) =>
                {
                    UITools.PlayModelAni(captain.Model.resoureName, heroModel, WrapMode.Loop, "combat");
                });
            }
        }

        public override void DoClose()
        {
            // The timer is cancelled so that its callback does not animate the model after the
            // page closes.
            if (m_aniTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_aniTimerId);
                m_aniTimerId = -1;
            }
            base.DoClose();
        }
    }
}
