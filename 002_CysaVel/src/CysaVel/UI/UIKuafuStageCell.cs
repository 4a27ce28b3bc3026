/*
 * Holds several NGUI view components, each of which fills its widgets from data passed in or read
 * from a manager singleton and turns clicks into page opens or manager requests. UIKuafuStageCell
 * picks its art and labels from a stage type and battle type, and keeps both for its click
 * handlers. UILimitHeroPgae builds reward, rank and box lists from LimitHeroManager and redraws
 * them after lottery and refresh replies. Each UILimitHeroBox opens a UILimitBoxRewardPage. After
 * a claim, that page finds the activity page again through UIActivityMainPage.CurActivty and asks
 * it to redraw the claimed box by score. UICgDecsPage fills three sprites one after another, and
 * separately waits for both its animation end and a scene event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    /// <summary>
    /// One stage entry. Init must run before any click handler, because the handlers branch on the
    /// two fields that Init stores.
    /// </summary>
    public class UIKuafuStageCell : MonoBehaviour
    {
        public UITextureWrap m_stageTexture;
        public UISprite m_titleSprite;
        public UILabel m_stageTipLab;
        public UILabel m_leftCountLab;
        public UILabel m_timeLab;
        public UILabel m_buttonLab;

        /// <summary>
        /// Copied from the KuafuStageInfo in Init so that later clicks can act without the info
        /// object.
        /// </summary>
        KuafuStageType m_stageType;
        KuafuBattleType m_kuafuType;
        
        /// <summary>
        /// The texture and title names are chosen from both the stage type and the battle type. For
        /// LADDER and FINAL, a battle type other than GLOBAL or SPECIAL logs an error and leaves
        /// both names empty. A stage type outside the three cases also leaves them empty.
        /// </summary>
        public void Init(KuafuBattleType kuafuType, KuafuStageInfo info)
        {         
            m_stageType = info.stageType;
            m_kuafuType = kuafuType;
            string stageTextureName = string.Empty;
            string titleSpriteName = string.Empty;
            // The default bottom label is the "winnerList" text; only the FINAL case replaces it.
            string bottomButtonText = LanguageManager.Instance.GetText("Kuafu", "winnerList");

            switch (info.stageType)
            {
                case KuafuStageType.SERVER_SELECT:
                    stageTextureName = "ArenaPlayMethodDatu/wangzhezhizhan_img_benquxuanba";
                    titleSpriteName = "wangzhezhizhan_txt_benfuxuanba";
                    break;
                case KuafuStageType.LADDER:
                    if(kuafuType == KuafuBattleType.GLOBAL)
                    {
                        stageTextureName = "ArenaPlayMethodDatu/dianfengzhizhan_img_quanqutianti";
                        titleSpriteName = "dianfengzhizhan_txt_quanqutianti";
                    }
                    else if(kuafuType == KuafuBattleType.SPECIAL)
                    {
                        stageTextureName = "ArenaPlayMethodDatu/wangzhezhizhan_img_kuafutianti";
                        titleSpriteName = "wangzhezhizhan_txt_kuafutianti";
                    }
                    else
                    {
                        LogFact.Inst().LogError("KuafuBattleType is unknown");
                    }
                    break;
                case KuafuStageType.FINAL:
                    if (kuafuType == KuafuBattleType.GLOBAL)
                    {
                        stageTextureName = "ArenaPlayMethodDatu/jingji_img_jingjichang_dianfengzhizhan";
                        titleSpriteName = "jingji_txt_dianfengzhizhan";
                    }
                    else if(kuafuType == KuafuBattleType.SPECIAL)
                    {
                        stageTextureName = "ArenaPlayMethodDatu/jingji_img_jingjichang_wangzhezhizhan";
                        titleSpriteName = "jingji_txt_wangzhezhizhan";
                    }
                    else
                    {
                        LogFact.Inst().LogError("KuafuBattleType is unknown");
                    }
                    // FINAL swaps the bottom label to "raceReplay", whatever the battle type is,
                    // even after the unknown-type error above.
                    bottomButtonText = LanguageManager.Instance.GetText("Kuafu", "raceReplay");
                    break;
                default:
                    break;
            }

            this.m_stageTexture.ResourcePath = stageTextureName;
            this.m_titleSprite.spriteName = titleSpriteName;
            this.m_stageTipLab.text = info.stageTips;
            this.m_timeLab.text = info.openTimeDesc;
            // The button shows two lines: the chosen text, a newline, then info.resultTimeDesc.
            this.m_buttonLab.text = bottomButtonText + "\n" + info.resultTimeDesc;

            // Graying alone would not stop clicks, so the texture's BoxCollider is switched too. A
            // stage that has not started looks disabled and ignores clicks; a started stage is
            // restored both ways.
            if (info.isStarted)
            {
                // can click enter
                UITools.GrayObj(m_stageTexture.gameObject, false);
                m_stageTexture.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                // can not enter
                UITools.GrayObj(m_stageTexture.gameObject, true);
                m_stageTexture.GetComponent<BoxCollider>().enabled = false;
            }
        }

        /// <summary>
        /// Branches on the stage type stored by Init. SERVER_SELECT opens the arena page only once
        /// the ARENA module is unlocked, and otherwise does nothing. LADDER hands off to
        /// TiantiMianPageInter. FINAL only logs an error.
        /// </summary>
        public void OnCellClick()
        {
            switch(m_stageType)
            {
                case KuafuStageType.SERVER_SELECT:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.ARENA))
                    {
                        UIPageManager.Instance.OpenPage("Arena/UIArenaMainPage", String.Empty);
                    }
                    break;
                case KuafuStageType.LADDER:
                    TiantiMianPageInter.OutEnterTianti();//请求天梯信息
                    break;
                case KuafuStageType.FINAL:
                    LogFact.Inst().LogError("KuafuStageType error,[FINAL] type is not open");
                    break;
            }
        }

        /// <summary>
        /// Passes the stored stage and battle types to the promotion list page as their integer
        /// enum values.
        /// </summary>
        public void OnBottomButtonClick()
        {
            UIKuafuPromotionListPage.OpenKuafuPromotionListPage((int)m_stageType, (int)m_kuafuType);
        }

        /// <summary>
        /// Each stage opens the shared rule box with a different "type=" argument. For LADDER,
        /// GLOBAL gets its own text and every other battle type, SPECIAL included, falls to
        /// "type=KuafuStageLadder". FINAL and unknown stages open nothing.
        /// </summary>
        public void OnRuleButtonClick()
        {
            switch (m_stageType)
            {
                case KuafuStageType.SERVER_SELECT:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=KuafuStageSelect");
                    break;
                case KuafuStageType.LADDER:
                    if(m_kuafuType == KuafuBattleType.GLOBAL)
                    {
                        UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=KuafuStageLadderGlobal");
                    }
                    else
                    {
                        UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=KuafuStageLadder");
                    }
                    break;
                case KuafuStageType.FINAL:
                    break;
                default:
                    break;
            }   
        }
    }

    /// <summary>
    /// Popup for one score box. Init must be called after opening; the box it receives is kept in
    /// m_box for the claim request and its reply.
    /// </summary>
    public class UILimitBoxRewardPage : UIPage
    {
        public GameObject m_getBtn;
        public UILabel m_getBtnLb;
        public UILabel m_title;
        public UILabel m_score;
        public UIGrid m_rewardGrid;
        public UIScrollView m_rewardSc;
        private LimitHeroScoreBox m_box;
        protected override void DoOpen()
        {
            base.DoOpen();
        }
        /// <summary>
        /// The score line reads "label: myScore/required", e.g. 120/200 when the player has 120
        /// points and the box needs 200.
        /// </summary>
        public void Init(LimitHeroScoreBox b)
        {
            m_box = b;
            m_title.text = LanguageManager.Instance.GetText("limitHero", "gettitle");
            m_score.text = LanguageManager.Instance.GetText("limitHero", "score") + ": " + LimitHeroManager.Instance.MyScore + "/" + b.score;
            // Stage 1 and stage 3 both gray and disable the button, differing only in label ("get"
            // vs "haveget"). Stage 2 is the only claimable state. Any other value leaves the
            // button as it was.
            switch (b.stage)
            {
                case 1:
                    m_getBtnLb.text = LanguageManager.Instance.GetText("limitHero", "get");
                    m_getBtn.GetComponent<GraySprite>().SetGray(true);
                    m_getBtn.GetComponent<BoxCollider>().enabled = false;
                    break;
                case 2:
                    m_getBtnLb.text = LanguageManager.Instance.GetText("limitHero", "get");
                    m_getBtn.GetComponent<GraySprite>().SetGray(false);
                    m_getBtn.GetComponent<BoxCollider>().enabled = true;
                    break;
                case 3:
                    m_getBtnLb.text = LanguageManager.Instance.GetText("limitHero", "haveget");
                    m_getBtn.GetComponent<GraySprite>().SetGray(true);
                    m_getBtn.GetComponent<BoxCollider>().enabled = false;
                    break;
                default:
                    break;
            }
            // Old icons are cleared first so that reopening the popup does not stack rewards from
            // an earlier box.
            UITools.CleanParentChlid(m_rewardGrid.gameObject);
            for (int i = 0; i < b.reward.Count; i++)
            {
                var icon = IconFact.CreateRewardItemIcon(b.reward[i]);
                UITools.AddChild(icon.gameObject, m_rewardGrid.gameObject);
                // Goods rewards get their name tinted by the goods quality color. Player-class
                // rewards only switch their name label on.
                if (b.reward[i].ClassId == (int)DictClassEnum.Goods)
                {
                    string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(b.reward[i].ObjId).goodsQualityId);
                    icon.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(b.reward[i]));
                }
                if (b.reward[i].ClassId == (int)DictClassEnum.Player)
                {
                    icon.SetNameShow(true);
                }
                icon.EnableCollider = true;
                // UIDragScrollView lets a drag that starts on an icon scroll the list instead of
                // being swallowed by the icon's collider.
                icon.transform.gameObject.AddComponent<UIDragScrollView>();
                icon.SetShowGoodsTip();
            }

            m_rewardGrid.enabled = true;
            m_rewardGrid.Reposition();

            // Up to three rewards are centred in the scroll view; with four or more the content is
            // pinned top-left, so it starts from the first icon.
            if (b.reward.Count > 3)
            {
                m_rewardSc.contentPivot = UIWidget.Pivot.TopLeft;
            }
            else
            {
                m_rewardSc.contentPivot = UIWidget.Pivot.Center;
            }
            m_rewardSc.enabled = true;
            m_rewardSc.ResetPosition();
        }
        /// <summary>
        /// Sends a claim only when the activity passes IsActiveOpenAttention and the box is in
        /// stage 2; otherwise the click does nothing.
        /// </summary>
        public void OnClickGet()
        {
            if (LimitHeroManager.Instance.IsActiveOpenAttention)
            {
                if (m_box.stage == 2)
                {
                    LimitHeroManager.Instance.OpenLimitHeroScoreBox(m_box.score, new LogicDelegate(GetCallBack));
                }
            }
        }
        /// <summary>
        /// On success it walks UIActivityMainPage, then its current activity object, then the
        /// UILimitHeroPgae component, stopping silently at any missing link. It then redraws the
        /// box with the same score, closes, and shows the rewards passed back in extraObj. A
        /// non-zero error code leaves the popup open.
        /// </summary>
        private void GetCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIActivityMainPage page = UIPageManager.Instance.GetPage("Activity/UIActivityMainPage") as UIActivityMainPage;

                GameObject actgo = null;
                UILimitHeroPgae heroPgae = null;
                if (page != null)
                {
                    actgo = page.CurActivty;
                }
                if (actgo != null)
                {
                    heroPgae = actgo.GetComponent<UILimitHeroPgae>();
                }
                if (heroPgae != null)
                {
                    heroPgae.RefreshBoxStage(m_box.score);
                }
                Close();
                List<Reward> rewards = extraObj as List<Reward>;
                BoxManager.intance.CreatGetRewardPage(rewards);
            }
        }
    }
    /// <summary>
    /// One box in the LimitHero box row. The public score field is the key that RefreshBoxStage
    /// matches to find this cell after a claim.
    /// </summary>
    public class UILimitHeroBox : MonoBehaviour
    {
        public UISprite m_box;
        public UILabel m_score;
        public UISprite m_get;
        public GameObject m_effect;
        public GameObject m_arrow;
        private LimitHeroScoreBox m_boxdata;
        public int score;
        /// <summary>
        /// The connecting arrow is hidden on the last box, since nothing follows it.
        /// </summary>
        public void Init(LimitHeroScoreBox b, bool isLast)
        {
            m_arrow.gameObject.SetActive(!isLast);
            score = b.score;
            m_boxdata = b;
            RefreshData();
        }
        /// <summary>
        /// Redraws from whatever stage the cell's own data holds. Stage 1 shows neither marker,
        /// stage 2 shows the effect, stage 3 shows the claimed mark, and other values leave the
        /// markers unchanged.
        /// </summary>
        public void RefreshData()
        {
            m_score.text = m_boxdata.score.ToString();
            switch (m_boxdata.stage)
            {
                case 1:
                    m_get.gameObject.SetActive(false);
                    m_effect.gameObject.SetActive(false);
                    break;
                case 2:
                    m_get.gameObject.SetActive(false);
                    m_effect.gameObject.SetActive(true);
                    break;
                case 3:
                    m_get.gameObject.SetActive(true);
                    m_effect.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Failing IsActiveOpenAttention does nothing. Passing it while the activity is not open
        /// shows the "noactive" message. Otherwise it opens the popup and initialises it with this
        /// box's data.
        /// </summary>
        public void OnClickOpenBox()
        {
            if (LimitHeroManager.Instance.IsActiveOpenAttention)
            {
                if (LimitHeroManager.Instance.IsActiveOpen)
                {
                    UILimitBoxRewardPage page = UIPageManager.Instance.OpenPage("LimitHero/UILimitBoxRewardPage", string.Empty) as UILimitBoxRewardPage;
                    if (page != null)
                    {
                        page.Init(m_boxdata);
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
                }
            }
        }
    }
    /// <summary>
    /// Activity page driven by LimitHeroManager. Init() builds every list and label; the lottery,
    /// refresh and claim replies later redraw only the parts they affect.
    /// </summary>
    public class UILimitHeroPgae : UIBaseActivity
    {
        public UILabel m_rewardTitle;
        public UIScrollView m_rewardSc;
        public UIGrid m_rewardGrid;
        public UILabel m_rankTitle;
        public UIScrollView m_rankSc;
        public UIGrid m_rankGrid;
        public UIScrollView m_boxSc;
        public UIGrid m_boxGrid;
        public GameObject m_oneNeed;
        public UILabel m_oneRuby;
        public UILabel m_tenRuby;
        public UILabel m_oneBtnLb;
        public UILabel m_tenBtnLb;
        public UILabel m_refreshDecs;
        public UILabel m_freelb;
        public UILabel m_myRankTitle;
        public UILabel m_rank;
        public UILabel m_myscoreTitle;
        public UILabel m_score;
        public UILabel m_refreshBtnLb;
        public UILabel m_endTImeTitle;
        public UILabel m_activeEndTime;
        public UISprite m_heroname;
        public UISprite m_heroKind;
        public UILabel m_heroqua;
        public UILabel m_herostar;
        public GameObject m_HeroModel;
        public UISprite m_SuplusSP;
        public UILabel m_SuplusLb;
        public UILabel m_SuplusLb_vn;
        public UILabel m_SuplusLb_hg;
        public GameObject m_leftBtn;
        public GameObject m_rightBtn;
        private int m_CurHeroIndex;
        /// <summary>
        /// isCan is cleared at the start of Init() and set again only after it returns, so Update
        /// leaves the end-time labels alone while the page is being built.
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            Init();
            isCan = true;
        }
        /// <summary>
        /// Gates the per-frame end-time text in Update.
        /// </summary>
        public bool isCan;
        /// <summary>
        /// While open, the end time reads as "N day    time" when at least one day remains, and as
        /// just the time otherwise. When closed, the title is blanked and the "endactive" text
        /// shown. The refresh cooldown m_Time counts down every frame, whether or not isCan is set.
        /// </summary>
        private void Update()
        {
            if (isCan)
            {
                if (LimitHeroManager.Instance.IsActiveOpen)
                {
                    if (LimitHeroManager.Instance.EndTimeShowInfo.day > 0)
                    {
                        m_activeEndTime.text = LimitHeroManager.Instance.EndTimeShowInfo.day + LanguageManager.Instance.GetText("CommonLangue", "day") + "    " + LimitHeroManager.Instance.EndTimeShowInfo.time;
                    }
                    else
                    {
                        m_activeEndTime.text = LimitHeroManager.Instance.EndTimeShowInfo.time;
                    }
                }
                else
                {
                    m_endTImeTitle.text = string.Empty;
                    m_activeEndTime.text = LanguageManager.Instance.GetText("limitHero", "endactive");
                }
            }

            if (m_Time > 0)
            {
                m_Time -= Time.deltaTime;
            }
        }

        /// <summary>
        /// Exactly one of the three remaining-count labels is shown: _HG gets m_SuplusLb_hg, _CH
        /// gets m_SuplusLb, and any other language gets m_SuplusLb_vn. RefreshBox must run before
        /// RefreshBoxStage can be used.
        /// </summary>
        public void Init()
        {
            isCan = false;
            m_SuplusLb_hg.gameObject.SetActive(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG));
            m_SuplusLb_vn.gameObject.SetActive((!Main.GetCurLangueTypeIsSame(Main.VersionLangueType._CH) && !Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG)));
            m_SuplusLb.gameObject.SetActive(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._CH));
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                m_SuplusSP.MakePixelPerfect();
            }
            InitBase();
            RefershRewarList();
            RefreshRankList();
            RefreshMyRankAndRuby();
            RefreshBox();
        }
        private GameObject heromodel;
        /// <summary>
        /// Clears the holder before building, so only one hero model exists at a time, then loops
        /// its "idle" animation.
        /// </summary>
        private void CreatModel(int heroid)
        {
            DictHero.Model model = Hero.GetModel(heroid);
            UITools.CleanParentChlid(m_HeroModel.gameObject);
            Hero hero = HeroManager.Instance.GenerateDefalutHero(heroid);
            heromodel = UITools.CreatHeroModelByHero(hero, m_HeroModel, null, false, false, Hero.HeroModelUseType.BreakThrough, true);
            UITools.PlayModelAni(model.resoureName, heromodel, UnityEngine.WrapMode.Loop, "idle");
        }
        private void InitBase()
        {
            m_oneRuby.text = LimitHeroManager.Instance.LotteryOneRuby.ToString();
            m_tenRuby.text = LimitHeroManager.Instance.LotteryTenRuby.ToString();
            m_oneBtnLb.text = LanguageManager.Instance.GetText("limitHero", "oneLottery");
            m_tenBtnLb.text = LanguageManager.Instance.GetText("limitHero", "tenLottery");
            m_refreshDecs.text = LimitHeroManager.Instance.RefreshEndTimeDecs;
            m_rewardTitle.text = LanguageManager.Instance.GetText("limitHero", "rankrewardtitle");
            m_rankTitle.text = LanguageManager.Instance.GetText("limitHero", "ranktitle");
            // The title is wrapped in an NGUI color tag pair, "[RRGGBBAA]" … "[-]".
            m_endTImeTitle.text = "[4C3229FF]" + LanguageManager.Instance.GetText("limitHero", "timetitle") + "[-]";
            m_myRankTitle.text = LanguageManager.Instance.GetText("limitHero", "myrank");
            m_myscoreTitle.text = LanguageManager.Instance.GetText("limitHero", "mysocre");
            m_refreshBtnLb.text = LanguageManager.Instance.GetText("activity", "refresh");
            RefreshFreeOne();
            RefreshHeroData(0);
        }
        /// <summary>
        /// The index is stored before the bounds check. If HeroData is null or too short, the
        /// stored index still changes but the display does not.
        /// </summary>
        private void RefreshHeroData(int index)
        {
            m_CurHeroIndex = index;
            if (LimitHeroManager.Instance.HeroData == null || index >= LimitHeroManager.Instance.HeroData.Count)
            {
                return;
            }
            RefreshBtnShow(index);
            DictHero.Model model = Hero.GetModel(LimitHeroManager.Instance.HeroData[index].heroid);
            m_heroname.spriteName = UICommon.GetHeroNameSprByHeroId(model.id);
            m_heroname.MakePixelPerfect();
            m_heroKind.spriteName = UICommon.GetHeroTypeSprite(model.careerId);
            m_heroqua.text = LanguageManager.Instance.GetText("zhenRong", "aptitude") + "  " + model.aptitude;
            m_herostar.text = UICommon.GetHeroStarLvDesc(LimitHeroManager.Instance.HeroData[index].star);
            CreatModel(model.id);
        }
        /// <summary>
        /// With five heroes, index 0 shows only the right button, index 4 shows only the left, and
        /// indexes 1–3 show both.
        /// </summary>
        private void RefreshBtnShow(int index)
        {
            if (index >= LimitHeroManager.Instance.HeroData.Count - 1)
            {
                m_rightBtn.gameObject.SetActive(false);
                m_leftBtn.gameObject.SetActive(true);
            }
            if (index <= 0)
            {
                m_rightBtn.gameObject.SetActive(true);
                m_leftBtn.gameObject.SetActive(false);
            }
            if (index > 0 && index < LimitHeroManager.Instance.HeroData.Count - 1)
            {
                m_rightBtn.gameObject.SetActive(true);
                m_leftBtn.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Stops at the first hero; the right-hand counterpart stops at Count - 1.
        /// </summary>
        public void LeftNextHero()
        {
            if (m_CurHeroIndex <= 0)
            {
                return;
            }
            m_CurHeroIndex--;
            RefreshHeroData(m_CurHeroIndex);
        }
        public void RightNextHero()
        {
            if (m_CurHeroIndex >= LimitHeroManager.Instance.HeroData.Count - 1)
            {
                return;
            }
            m_CurHeroIndex++;
            RefreshHeroData(m_CurHeroIndex);
        }
        /// <summary>
        /// When a free draw is available, the cost block is hidden and the "free" text shown;
        /// otherwise the cost shows and the text is blanked.
        /// </summary>
        private void RefreshFreeOne()
        {
            if (LimitHeroManager.Instance.IsFree)
            {
                m_oneNeed.gameObject.SetActive(false);
                m_freelb.text = LanguageManager.Instance.GetText("equipShop", "free");
            }
            else
            {
                m_oneNeed.gameObject.SetActive(true);
                m_freelb.text = string.Empty;
            }
        }
        /// <summary>
        /// Rebuilds the reward list from scratch: old cells are removed, one prefab cell is made
        /// per RankRewards entry, then the grid repositions them.
        /// </summary>
        private void RefershRewarList()
        {
            UITools.CleanParentChlid(m_rewardGrid.gameObject);
            foreach (var r in LimitHeroManager.Instance.RankRewards)
            {
                var cell = UITools.CreatObj("UI/Pages/LimitHero/UILimitHeroRankRewardCell").GetComponent<UILimitHeroRankRewardCell>();
                cell.Init(r);
                UITools.AddChild(cell.gameObject, m_rewardGrid.gameObject);
            }
            m_rewardGrid.enabled = true;
            m_rewardGrid.Reposition();
        }
        /// <summary>
        /// Unlike the reward list, this rebuild also resets the scroll view, so the rank list
        /// returns to its start after each refresh.
        /// </summary>
        public void RefreshRankList()
        {
            UITools.CleanParentChlid(m_rankGrid.gameObject);
            foreach (var n in LimitHeroManager.Instance.ScoreRank)
            {
                var cell = UITools.CreatObj("UI/Pages/LimitHero/UILimitHeroRankScoreCell").GetComponent<UILimitHeroRankScoreCell>();
                cell.Init(n);
                UITools.AddChild(cell.gameObject, m_rankGrid.gameObject);
            }
            m_rankGrid.enabled = true;
            m_rankGrid.Reposition();
            m_rankSc.enabled = true;
            m_rankSc.ResetPosition();
        }
        public void RefreshMyRankAndRuby()
        {
            m_rank.text = LimitHeroManager.Instance.MyRank.ToString();
            m_score.text = LimitHeroManager.Instance.MyScore.ToString();
            // A SurplusCout of exactly 10 is displayed as 0, and any other value as itself: 7
            // shows 7, 10 shows 0. The same number goes to all three language labels.
            int suplus = LimitHeroManager.Instance.SurplusCout != 10 ? LimitHeroManager.Instance.SurplusCout : 0;

            m_SuplusLb_hg.text = suplus.ToString();
            m_SuplusLb_vn.text = suplus.ToString();
            m_SuplusLb.text = suplus.ToString();
        }
        /// <summary>
        /// Replaced on every RefreshBox call; RefreshBoxStage iterates whatever list was built
        /// last.
        /// </summary>
        private List<UILimitHeroBox> m_boxes;
        private void RefreshBox()
        {
            UITools.CleanParentChlid(m_boxGrid.gameObject);
            m_boxes = new List<UILimitHeroBox>();
            List<LimitHeroScoreBox> boxdatas = LimitHeroManager.Instance.ScoreBox;
            for (int i = 0; i < boxdatas.Count; i++)
            {
                UILimitHeroBox cell = UITools.CreatObj("UI/Pages/LimitHero/UILimitHeroBox").GetComponent<UILimitHeroBox>();
                // Only the final cell gets isLast = true, which hides its arrow.
                if (i == boxdatas.Count - 1)
                {
                    cell.Init(boxdatas[i], true);
                }
                else
                {
                    cell.Init(boxdatas[i], false);
                }
                UITools.AddChild(cell.gameObject, m_boxGrid.gameObject);
                m_boxes.Add(cell);
            }
            // Depths are updated before the grid repositions the new cells.
            UITools.UpdateDepeth(m_boxGrid.gameObject);
            m_boxGrid.enabled = true;
            m_boxGrid.Reposition();
        }
        /// <summary>
        /// With the default -1, every box redraws. With a score, only the first box holding that
        /// score redraws, because of the break; a later box with the same score is left as it was.
        /// </summary>
        public void RefreshBoxStage(int score = -1)
        {
            foreach (var b in m_boxes)
            {
                if (score != -1)
                {
                    if (b.score == score)
                    {
                        b.RefreshData();
                        break;
                    }
                }
                else
                {
                    b.RefreshData();
                }
            }
        }
        /// <summary>
        /// A free draw skips the ruby check. After that, the activity must be open or the
        /// "noactive" message shows. Not enough ruby leaves this method without sending anything.
        /// </summary>
        public void OnClickOneLottery()
        {
            if (LimitHeroManager.Instance.IsFree || AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, LimitHeroManager.Instance.LotteryOneRuby))
            {
                if (LimitHeroManager.Instance.IsActiveOpen)
                {
                    LimitHeroManager.Instance.LotteryLimitRank(1, new LogicDelegate(LotteryCallBack));
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
                }
            }
        }
        /// <summary>
        /// On success, the free state, rank and ruby, all boxes and the rank list are redrawn
        /// before the effect page opens. The count passed to the effect is at least 1: zero or one
        /// reward gives 1, and ten rewards give 10.
        /// </summary>
        private void LotteryCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshFreeOne();
                RefreshMyRankAndRuby();
                RefreshBoxStage(-1);
                RefreshRankList();
                List<Reward> rewards = extraObj as List<Reward>;
                int count = rewards.Count <= 1 ? 1 : rewards.Count;
                UILotteryEffcet lantteryEffectPage = UIPageManager.Instance.OpenPage("Lottery/UILotteryEffcet", string.Empty) as UILotteryEffcet;
                if (lantteryEffectPage != null)
                {
                    lantteryEffectPage.InitRuby(count, rewards);
                }
            }
        }
        /// <summary>
        /// Same flow as the single draw, but for 10 draws, with no free path and the ten-draw ruby
        /// price.
        /// </summary>
        public void OnClickTenLottery()
        {
            if (AttentionManager.IsEnoughAttention(EconomyEnum.Ruby, LimitHeroManager.Instance.LotteryTenRuby))
            {
                if (LimitHeroManager.Instance.IsActiveOpen)
                {
                    LimitHeroManager.Instance.LotteryLimitRank(10, new LogicDelegate(LotteryCallBack));
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
                }
            }
        }
        /// <summary>
        /// The 3-second cooldown starts as soon as the request is sent, not when the reply arrives,
        /// and Update counts it down. A second press within that window only shows "waitrefrsh".
        /// </summary>
        public void OnClickRefresh()
        {
            if (LimitHeroManager.Instance.IsActiveOpen)
            {
                if (m_Time > 0)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "waitrefrsh"));
                    return;
                }
                LimitHeroManager.Instance.RefreshLimitRank(new LogicDelegate(RefreshLimitRankCallBack));
                m_Time = 3f;
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("limitHero", "noactive"));
            }
        }
        /// <summary>
        /// Seconds left before another rank refresh may be requested; 0 or less means allowed.
        /// </summary>
        private float m_Time;
        /// <summary>
        /// On success only the rank list and the player's own rank, score and count are redrawn.
        /// Boxes and the free state are not touched.
        /// </summary>
        private void RefreshLimitRankCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshRankList();
                RefreshMyRankAndRuby();
            }
        }
        public void OnClickRule()
        {
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=limithero");
        }
        /// <summary>
        /// The base release runs before the manager's static Release.
        /// </summary>
        public override void Release()
        {
            base.Release();
            LimitHeroManager.Release();
        }
    }
    public class UILimitHeroRankRewardCell : MonoBehaviour
    {
        public UILabel m_rank;
        public UILabel m_rankreward;
        public UILabel m_point;
        /// <summary>
        /// A lowPoint of 0 or less shows "noPoint". Otherwise "lowPoint" is used as a format string
        /// with the value filled in.
        /// </summary>
        public void Init(LimitHeroRankReward r)
        {
            if (r.lowPoint <= 0)
            {
                m_point.text = LanguageManager.Instance.GetText("limitHero", "noPoint");
            }
            else
            {
                m_point.text = string.Format(LanguageManager.Instance.GetText("limitHero", "lowPoint"), r.lowPoint.ToString());
            }
            // Ranks 1–3 starting a bracket get their own colors; any other startRank keeps the
            // default.
            string color = "fff9e3";
            switch (r.startRank)
            {
                case 1:
                    color = "ffe258";
                    break;
                case 2:
                    color = "ffcf73";
                    break;
                case 3:
                    color = "ffa75f";
                    break;
            }
            string rank = string.Empty;
            // A single rank shows one number, and a bracket shows "start-end". _VN shows the bare
            // text inside the color tags; other languages pass it through "rankcelltitle". For
            // example, startRank 4 and endRank 10 outside _VN gives "[fff9e3]" +
            // Format(rankcelltitle, "4-10") + "[-]".
            if (r.startRank == r.endRank)
            {
                if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
                {
                    rank = "[" + color + "]" + r.startRank + "[-]";
                }
                else
                {
                    rank = "[" + color + "]" + string.Format(LanguageManager.Instance.GetText("limitHero", "rankcelltitle"), (r.startRank)) + "[-]";
                }
            }
            else
            {
                if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
                {
                    rank = "[" + color + "]" + r.startRank + "-" + r.endRank + "[-]";
                }
                else
                {
                    rank = "[" + color + "]" + string.Format(LanguageManager.Instance.GetText("limitHero", "rankcelltitle"), (r.startRank + "-" + r.endRank)) + "[-]";
                }
            }
            m_rank.text = rank;
            // Item name followed by "x" and the count.
            m_rankreward.text = UICommon.GetItemName(r.reward) + "x" + r.reward.Num;
        }
    }
    public class UILimitHeroRankScoreCell : MonoBehaviour
    {
        public UILabel m_rank;
        public UILabel m_name;
        public UILabel m_score;
        public UISprite m_point;
        /// <summary>
        /// Ranks 1–3 get distinct colors and sprites; any other rank uses the default color and
        /// "huodong_img_4".
        /// </summary>
        public void Init(LimitHeroScoreRank r)
        {
            string color = "fff9e3";
            string spritename = "huodong_img_4";
            switch (r.rank)
            {
                case 1:
                    color = "ffe258";
                    spritename = "huodong_img_1";
                    break;
                case 2:
                    color = "ffcf73";
                    spritename = "huodong_img_2";
                    break;
                case 3:
                    color = "ffa75f";
                    spritename = "huodong_img_3";
                    break;
            }
            m_point.spriteName = spritename;
            m_rank.text = "[" + color + "]" + r.rank.ToString() + "[-]";
            m_name.text = r.name.ToString();
            m_score.text = r.score.ToString();
        }
    }

    public class UICgDecsPage:UIPage
    {
        public UISprite m_decs1;
        public UISprite m_decs2;
        public UISprite m_decs3;
        /// <summary>
        /// Total time for all three sprites to fill, in seconds. It must be positive, since
        /// m_aniSpeed divides by it and zero would make the rate infinite.
        /// </summary>
        public float m_aniTime;
        private float m_aniSpeed;
        /// <summary>
        /// True only while sprites are still filling; Update does nothing once it is false.
        /// </summary>
        private bool m_GoAni;
        /// <summary>
        /// These two flags record the two separate endings, the animation timer and the scene
        /// event, which may arrive in either order.
        /// </summary>
        private bool m_aniClose = false;
        private bool m_eventClose = false;
        /// <summary>
        /// Called from DoClose before the base close runs.
        /// </summary>
        public Void_Void m_closeCallBack = null;

        /// <summary>
        /// The scene-event handler is registered here and unregistered in DoClose, so each open and
        /// close pair balances.
        /// </summary>
        protected override void DoOpen()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_CopyAnimStart, OnEndEvent);
            base.DoOpen();
            m_GoAni = false;
            InitAni();
        }
        public void SetCloseCallBack(Void_Void closeCallBack)
        {
            m_closeCallBack = closeCallBack;
        }
        /// <summary>
        /// Each sprite fills at 3 / m_aniTime per second, so one sprite takes m_aniTime / 3 and all
        /// three take m_aniTime. With m_aniTime = 1.5 the rate is 2, each sprite takes 0.5 s, and
        /// the whole reveal takes 1.5 s.
        /// </summary>
        private void InitAni()
        {
            m_decs1.fillAmount = 0;
            m_decs2.fillAmount = 0;
            m_decs3.fillAmount = 0;
            m_aniSpeed = 3.0f / m_aniTime;
            m_GoAni = true;
        }
        private void Update()
        {
            if (m_GoAni)
            {
                StartAni();
            }
        }
        /// <summary>
        /// Only one sprite grows per frame: the second starts only once the first has reached 1,
        /// and so on. When all three are full, the animation stops and a one-shot timer calls
        /// OnEndAni.
        /// </summary>
        private void StartAni()
        {
            if (m_decs1.fillAmount < 1)
            {
                m_decs1.fillAmount += m_aniSpeed * Time.deltaTime;
            }
            else if (m_decs2.fillAmount < 1)
            {
                m_decs2.fillAmount += m_aniSpeed * Time.deltaTime;
            }
            else if (m_decs3.fillAmount < 1)
            {
                m_decs3.fillAmount += m_aniSpeed * Time.deltaTime;
            }
            else
            {
                m_GoAni = false;
                TimerFactory.GetInstance().CreateAndStart(100, OnEndAni, false, false, true);
            }
        }
        /// <summary>
        /// Marks the animation side as done; CheckEnd needs the scene-event side as well.
        /// </summary>
        private void OnEndAni(string str)
        {
            m_aniClose = true;
            CheckEnd();
        }
        public override void DoClose()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CopyAnimStart, OnEndEvent);
            if (m_closeCallBack != null)
                m_closeCallBack();
            base.DoClose();
        }
        /// <summary>
        /// Marks the scene-event side as done. Whichever of the two endings comes second is the one
        /// that finds both flags true in CheckEnd.
        /// </summary>
        private void OnEndEvent(SceneEvent sceneEvent)
        {
            m_eventClose = true;
            CheckEnd();
        }
        private void CheckEnd()
        {
            if (m_aniClose && m_eventClose)
            {
            }
        }
    }
}
