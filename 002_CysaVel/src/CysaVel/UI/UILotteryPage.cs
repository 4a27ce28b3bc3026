/*
 * Hub page of the lottery screen with two modes, find (LOTTERYGOLD) and recruit (LOTTERYRUBY). The
 * static SendSerGetData requests lottery data and opens the page from its callback, passing a
 * showType option. Open builds fonts, the top bar and two idle models, then either requests data
 * again or initializes at once, and may jump straight into a mode. Init copies LotteryManager's
 * shared data into red points, remaining-count labels and item names, and Update re-runs it every
 * second once isCanRrefreh is set. Picking a mode instantiates a sub-page under m_ShowGm and keeps
 * it in m_showData for RefreshData and OnClickBack.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CysaVel;

namespace CysaVel.UI
{
    public class UILotteryPage : UIPage
    {
        /// <summary>
        /// Static so the type given to SendSerGetData survives until the static callback opens the
        /// page.
        /// </summary>
        static int m_OpenType;
        public UILabel m_talkLb;
        public UISprite m_findRedPoint;
        public UISprite m_recruitRedPoint;

        public UIWidget m_TopbarWg;

        public GameObject m_TapGm;
        public GameObject m_buliangModelGm;
        public GameObject m_wentaoModelGm;

        public UILabel m_Count;
        public UILabel m_findCount;

        public UILabel m_findgoodslb;
        public UILabel m_recruitslb;

        public UIFont m_fontForOtherLanguage;

        public GameObject m_ShowGm;
        UnityEngine.Object m_showData;

        GameObject m_buliangshuai;
        GameObject m_wentao;

        /// <summary>
        /// Seconds until each model plays its idle variant; Update resets them to a random whole
        /// number from 5 to 14 and from 6 to 15.
        /// </summary>
        private float m_buliangRandTime = 5f;
        private float m_wentaoRandTime = 6f;

        /// <summary>
        /// Seconds until Init next re-reads the data; reset to 1 after each run.
        /// </summary>
        private float m_RefreshRedPoint = 1f;

        private LotteryData m_LotteryData;

        /// <summary>
        /// Set by OnClickFind and OnClcikRecruitHero, and set back to NONE by OnClickBack when it
        /// removes the sub-page.
        /// </summary>
        UILotteryGetGoodsPage.LotteryGetType m_showType;

        //是否刷新模型停留状态
        private bool isCanRrefreh;


        /// <summary>
        /// Records t (Open treats 1 as recruit and 2 as find), then requests data only if the
        /// lottery module is unlocked; the page itself opens in the callback.
        /// </summary>
        public static void SendSerGetData(int t = 0)
        {
            m_OpenType = t;
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.LOTTERY))
            {
                LotteryManager.Instance.RequestLotteryData(OutGetDataCallBack);
            }
        }

        private static void OutGetDataCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The stored type travels as an option string, e.g. t = 2 gives "showType=2".
                UIPageManager.Instance.OpenPage("Lottery/UILotteryPage", string.Format("showType={0}", m_OpenType));

            }
        }

        /// <summary>
        /// Callback for Open's own request: on success it initializes and only then lets Update
        /// animate and refresh.
        /// </summary>
        private void GetDataCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Init();
                isCanRrefreh = true;
            }
        }

        public override void Open(string options)
        {
            base.Open(options);
            // PageIsDone stays false until Init completes.
            PageIsDone = false;
            BaseInit();
            //此次打开界面服务器拉去数据
            AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Recruit);
            bool isneeedServer = true;
            // Fetching is the default; any isneeedServer value other than 1 uses the cached
            // LotteryManager data instead, and int.Parse throws on non-numeric text.
            if (m_options.ContainsKey("isneeedServer"))
            {
                isneeedServer = int.Parse(m_options["isneeedServer"]) == 1;
            }

            int showType = 0;
            if (m_options.ContainsKey("showType"))
            {
                showType = int.Parse(m_options["showType"]);
            }

            if (isneeedServer)
            {
                LotteryManager.Instance.RequestLotteryData(GetDataCallBack);
            }
            else
            {
                Init();
                isCanRrefreh = true;
            }
            isneeedServer = true;
            // Writing 1 back means a skip lasts for a single opening, and the next Open fetches
            // again.
            SetOptionValue("isneeedServer", "1");

            // 1 opens the recruit sub-page, 2 the find sub-page, and any other value leaves just
            // the hub.
            switch (showType)
            {
                case 0:
                    break;
                case 1:
                    OnClcikRecruitHero();
                    break;
                case 2:
                    OnClickFind();
                    break;
            }
        }

        public override void Close()
        {
            base.Close();
            AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Main);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void BaseInit()
        {
            // Any language other than the three checked gets the substitute bitmap font on both
            // count labels.
            if (!Main.GetCurLangueTypeIsSame(Main.VersionLangueType._CH) && !Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) && !Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
            {
                m_Count.bitmapFont = m_fontForOtherLanguage;
                m_findCount.bitmapFont = m_fontForOtherLanguage;
            }
            m_talkLb.text = LanguageManager.Instance.GetText("Lottery", "recruitTalk");
            // The top bar is created with money and ruby entries.
            List<TopBar.TopType> topList = new List<TopBar.TopType> { TopBar.TopType.MONEY, TopBar.TopType.RUBY };
            UICommon.CreatTopBar(topList, m_TopbarWg.GetComponent<UIWidget>());
            CreatModel();

        }

        /// <summary>
        /// 创建模型
        /// </summary>
        private void CreatModel()
        {
            // Each model is instantiated, parented under its anchor and set looping idle_1_1;
            // Update later switches it between idle_1_2 and idle_1_1.
            m_buliangshuai = UITools.CreatObj("Models/buliangshuai_ui");
            UITools.AddChild(m_buliangshuai, m_buliangModelGm);
            UITools.PlayModelAni(string.Empty, m_buliangshuai, WrapMode.Loop, "idle_1_1");

            m_wentao = UITools.CreatObj("Models/wentao_ui");
            UITools.AddChild(m_wentao, m_wentaoModelGm);
            UITools.PlayModelAni(string.Empty, m_wentao, WrapMode.Loop, "idle_1_1");
        }

        void Update()
        {
            // Nothing runs until the first successful Init, so the models stay in plain idle while
            // data loads.
            if (isCanRrefreh)
            {
                m_buliangRandTime -= Time.deltaTime;
                m_wentaoRandTime -= Time.deltaTime;

                // With the initial 5 s, the first variant plays about 5 s after data arrives, and
                // later ones follow every 5 to 14 s.
                if (m_buliangRandTime <= 0)
                {
                    m_buliangRandTime = UnityEngine.Random.Range(5, 15);
                    if (m_buliangshuai != null)
                    {
                        UITools.PlayAniToOtherAniNoCross(string.Empty, m_buliangshuai, "idle_1_2", "idle_1_1", WrapMode.Loop);
                    }
                }

                if (m_wentaoRandTime <= 0)
                {
                    m_wentaoRandTime = UnityEngine.Random.Range(6, 16);
                    if (m_wentao != null)
                    {
                        UITools.PlayAniToOtherAniNoCross(string.Empty, m_wentao, "idle_1_2", "idle_1_1", WrapMode.Loop);
                    }
                }

                // Re-running Init every second lets red points and counts follow changes made
                // elsewhere, such as IsCanFreeFind turning true.
                m_RefreshRedPoint -= Time.deltaTime;
                if (m_RefreshRedPoint <= 0)
                {
                    Init();
                    m_RefreshRedPoint = 1f;
                }
            }
        }

        /// <summary>
        /// 抽卡界面初始化
        /// </summary>
        private void Init()
        {

            m_LotteryData = LotteryManager.Instance.LotteryAllData;

            // The find red point shows for a free find; the recruit one shows for a free recruit
            // or when at least one heroordergoodid item is held.
            m_findRedPoint.gameObject.SetActive(m_LotteryData.IsCanFreeFind());
            m_recruitRedPoint.gameObject.SetActive(m_LotteryData.IsCanFreeRecruit() || GoodsManager.Instance.GetGoodsNum(UIRecruitLottery.heroordergoodid) > 0);

            TipRedState tipState = TipRedState.NotChange;
            // The second test is the negation of the first, so with stable values one of Show or
            // Hide is always sent.
            if (m_LotteryData.IsCanFreeFind() || m_LotteryData.IsCanFreeRecruit() || GoodsManager.Instance.GetGoodsNum(UIRecruitLottery.heroordergoodid) > 0)
            {
                tipState = TipRedState.Show;
            }
            if (!m_LotteryData.IsCanFreeFind() && !m_LotteryData.IsCanFreeRecruit() && GoodsManager.Instance.GetGoodsNum(UIRecruitLottery.heroordergoodid) <= 0)
            {
                tipState = TipRedState.Hide;
            }
            TipRedManager.Instance.SetZhaoMuTipRedState(tipState);

            PageIsDone = true;
            // A remaining count of exactly 10 displays as 0, e.g. 7 shows 7 but 10 shows 0.
            int rubyCount = m_LotteryData.RubyLeftMustCount != 10 ? m_LotteryData.RubyLeftMustCount : 0;
            m_Count.text = rubyCount.ToString();
            int moneyCount = m_LotteryData.MoneyLeftMustCount != 10 ? m_LotteryData.MoneyLeftMustCount : 0;
            m_findCount.text = moneyCount.ToString();

            DictGoods.Model findModel = Goods.GetGoodsModel(LotteryManager.Instance.FindGoodsId);
            DictGoods.Model recruitModel = Goods.GetGoodsModel(LotteryManager.Instance.RecruitGoodsId);
            // Each name falls back to the raw goods id when the goods table has no entry.
            m_findgoodslb.text = findModel != null ? findModel.goodsName : LotteryManager.Instance.FindGoodsId.ToString();
            m_recruitslb.text = recruitModel != null ? recruitModel.goodsName : LotteryManager.Instance.RecruitGoodsId.ToString();

        }

        /// <summary>
        /// Called with the type of a finished draw; it refreshes the hub, then re-inits the
        /// sub-page of that type, which m_showData must hold as CreatShowPage left it.
        /// </summary>
        public void RefreshData(UILotteryGetGoodsPage.LotteryGetType t)
        {
            Init();
            switch (t)
            {
                //寻访
                case UILotteryGetGoodsPage.LotteryGetType.LOTTERYGOLD:
                    UIFindLottery findData = m_showData as UIFindLottery;
                    findData.Init();
                    break;
                //招募
                case UILotteryGetGoodsPage.LotteryGetType.LOTTERYRUBY:
                    UIRecruitLottery recruitPage = m_showData as UIRecruitLottery;
                    recruitPage.Init();
                    break;
            }
        }

        /// <summary>
        /// 创建显示界面 
        /// </summary>
        public void CreatShowPage(UILotteryGetGoodsPage.LotteryGetType t)
        {
            // m_ShowGm is cleared before the new sub-page is built, initialized, stored in
            // m_showData and parented under it.
            UITools.CleanParentChlid(m_ShowGm.gameObject);
            switch (t)
            {
                case UILotteryGetGoodsPage.LotteryGetType.LOTTERYGOLD:
                    UIFindLottery findPage = UITools.CreatObj("UI/Pages/Lottery/UIFindLotteryPage").GetComponent<UIFindLottery>();
                    findPage.gameObject.GetComponent<UIFindLottery>().Init();
                    m_showData = findPage;
                    UITools.AddChildSafe(findPage.gameObject, m_ShowGm.gameObject);
                    break;
                case UILotteryGetGoodsPage.LotteryGetType.LOTTERYRUBY:
                    UIRecruitLottery recruitPage = UITools.CreatObj("UI/Pages/Lottery/UIRecruitLotteryPage").GetComponent<UIRecruitLottery>();
                    recruitPage.gameObject.GetComponent<UIRecruitLottery>().Init();
                    m_showData = recruitPage;
                    UITools.AddChildSafe(recruitPage.gameObject, m_ShowGm.gameObject);
                    break;
            }
        }

        /// <summary>
        /// Matching is by page name, which must equal the path used to open it; the reward page
        /// hides the tab bar, and the hero page moves this page to local y 1000 with x and z kept.
        /// </summary>
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
            if (coverPage.name == "Lottery/UILotteryGetGoodsPage")
            {
                m_TapGm.gameObject.SetActive(false);
            }

            if (coverPage.name == "ZhenRong/UIGetHeroPage")
            {
                gameObject.transform.localPosition = new Vector3(transform.localPosition.x, 1000f, transform.localPosition.z);
            }
        }

        /// <summary>
        /// Undoes OnCoverPageOpen: shows the tab bar again or moves the page back to y 0.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if (coverPage.name == "Lottery/UILotteryGetGoodsPage")
            {
                m_TapGm.gameObject.SetActive(true);
            }

            if (coverPage.name == "ZhenRong/UIGetHeroPage")
            {
                gameObject.transform.localPosition = new Vector3(transform.localPosition.x, 0f, transform.localPosition.z);
            }
        }

        /// <summary>
        /// Back with a sub-page open only removes that sub-page; a second back, in state NONE,
        /// closes the page.
        /// </summary>
        public void OnClickBack()
        {
            switch (m_showType)
            {
                case UILotteryGetGoodsPage.LotteryGetType.NONE:
                    Close();
                    break;
                case UILotteryGetGoodsPage.LotteryGetType.LOTTERYGOLD:
                case UILotteryGetGoodsPage.LotteryGetType.LOTTERYRUBY:
                    UITools.CleanParentChlid(m_ShowGm.gameObject);
                    m_showType = UILotteryGetGoodsPage.LotteryGetType.NONE;
                    break;
            }

        }

        /// <summary>
        /// 寻访英雄
        /// </summary>
        public void OnClickFind()
        {
            // The mode is stored before building so OnClickBack knows a sub-page is open.
            m_showType = UILotteryGetGoodsPage.LotteryGetType.LOTTERYGOLD;
            CreatShowPage(m_showType);
        }

        /// <summary>
        /// 招募英雄
        /// </summary>
        public void OnClcikRecruitHero()
        {
            m_showType = UILotteryGetGoodsPage.LotteryGetType.LOTTERYRUBY;
            CreatShowPage(m_showType);
        }




    }
}
