/*
 * Shows the player's region and server and a row of stage cells, with a pointer sprite between
 * neighbouring cells. The page can be opened in two ways. The static OpenKuafuMainPage fetches the
 * activity info first, opens the page with inside=true and fills it directly. DoOpen sees that
 * flag, sets it back to false and skips its own fetch. In any other case DoOpen requests the info
 * itself through RefreshAllInfo, and OnRefreshAllInfo fills the page.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKuafuMainPage : UIPage
    {
        public UIAtlas m_titleAtlas;
        public GameObject m_topbarRoot;

        public UITable m_stageTable;
        public GameObject m_pointerSp;

        public UILabel m_myRegionLab;
        public UILabel m_myRegionValueLab;

        public UILabel m_previousLab;

        /// <summary>
        /// Set by InitStages from the response before CreatTop reads it to choose the title.
        /// </summary>
        private KuafuBattleType m_kuafuType;

        protected override void DoOpen()
        {
            base.DoOpen();

            Init();

            // When this is true the caller already holds the data and will call InitStages itself,
            // so the fetch is skipped.
            if (GetBoolOptionValue("inside"))
            {
                SetOptionValue("inside", "false");
            }
            else
            {
                RefreshAllInfo();
            }
        }

        private void Init()
        {	
            InitLabels();
        }

        private void InitLabels()
        {
            m_myRegionLab.text = LanguageManager.Instance.GetText("Kuafu", "regionImin");
            m_previousLab.text = LanguageManager.Instance.GetText("Kuafu", "lijiesaikuang");
        }

        /// <summary>
        /// REGION and GLOBAL get their own titles. Any other type keeps the default title and logs
        /// an error. Each call instantiates a new top bar under m_topbarRoot.
        /// </summary>
        private void CreatTop()
        {
            string titleText = "kuafu_txt_dianfengzhizhan";
            switch(m_kuafuType) {
                case KuafuBattleType.REGION:
                    titleText = "kuafu_txt_kuafutianti";
                    break;
                case KuafuBattleType.GLOBAL:
                    titleText = "kuafu_txt_quanqutianti";
                    break;
                default:
                    LogFact.Inst().LogError("Unknown KuafuBattleType");
                    break;
            }
            var topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            var pageTopBar = topbar.GetComponent<PageTopBar>();
            // The first callback closes this page, and the second calls ClosePagesRetainBottom.
            pageTopBar.Init(titleText, this, () => this.Close(), () => this.ClosePagesRetainBottom(), m_titleAtlas);
            UITools.AddChild(topbar, m_topbarRoot);
            pageTopBar.SetAnchorByParent();
        }

        private void InitStages(KuafuActivityInfo info)
        {
            m_kuafuType = info.kuafuType;
            CreatTop();
            // For region 3 and server 12 this gives "3" plus the region text, two spaces, then
            // "12" plus the server-number text.
            m_myRegionValueLab.text = string.Format("{0}{1}  {2}{3}", info.myRegion, LanguageManager.Instance.GetText("Kuafu", "region"),
                info.myServer, LanguageManager.Instance.GetText("login", "serverNum"));
            // Clears earlier cells so that a refresh does not duplicate the stages.
            UITools.CleanParentChlid(m_stageTable.gameObject);
            for (var i=0; i<info.stageInfoList.Count; i++) {
                var cellGo = UITools.CreatObj("UI/Pages/Kuafu/UIKuafuStageCell");
                cellGo.GetComponent<UIKuafuStageCell>().Init(info.kuafuType, info.stageInfoList[i]);
                UITools.AddChildAutoDepth(cellGo, m_stageTable.GetComponent<UIWidget>());

                // The pointer is skipped after the last stage, so n stages create n cells and n -
                // 1 pointers. For example, three stages create cell, pointer, cell, pointer, cell.
                if (i < info.stageInfoList.Count-1) {
                    // m_pointerSp is a template. Each pointer is a clone that is then activated.
                    var pointerGo = UITools.CreatObj(m_pointerSp);
                    pointerGo.SetActive(true);
                    UITools.AddChildAutoDepth(pointerGo, m_stageTable.GetComponent<UIWidget>());
                }
            }
            // Lays out the table after all children have been added.
            m_stageTable.Reposition();
        }

        private void RefreshAllInfo()
        {
            KuaFuManager.Instance.GetKuafuActivityInfo(OnRefreshAllInfo);
        }

        private void OnRefreshAllInfo(int errorcode, object extraObj, object customObj)
        {
            // A nonzero error code leaves the page unchanged. The response is taken to be
            // SCGetKuafuActivityInfo.
            if (errorcode == 0)
            {
                var msg = extraObj as SCGetKuafuActivityInfo;
                InitStages(msg.kuafuInfo);
            }
        }

        public void OnPreviousButton()
        {
            UIKuafuPreviousListPage.OpenKuafuPreviousListPage();
        }

        /// <summary>
        /// Does nothing unless the KUAFU_REGION module passes the unlock check. openType is passed
        /// as an int so that it comes back as customObj in the callback.
        /// </summary>
        public static void OpenKuafuMainPage(NeedUpType openType = NeedUpType.NONE)
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.KUAFU_REGION))
            {
                KuaFuManager.Instance.GetKuafuActivityInfo(OnGetKuafuInfoRecv, (int) openType);
            }
        }

        public static void OnGetKuafuInfoRecv(int errorcode, object extraObj, object customObj)
        {
            if(errorcode == 0)
            {
                // Opening with inside=true makes DoOpen skip its own request. The page is then
                // filled from this response.
                var page = UIPageManager.Instance.OpenPage("Kuafu/UIKuafuMainPage", "inside=true") as UIKuafuMainPage;
                var msg = extraObj as SCGetKuafuActivityInfo;
                page.InitStages(msg.kuafuInfo);

                // int.TryParse writes 0 on failure, so the -1 start value is always overwritten.
                // Only KuafuTianti causes any further action.
                int nId = -1;
                // customObj carries the openType; KUAFU_PLATFORM also enters the ladder page right
                // after opening.
                int.TryParse(customObj.ToString(), out nId);
                switch(nId)
                {
                    case (int) NeedUpType.KuafuTianti:
                        {
                            TiantiMianPageInter.OutEnterTianti();
                            break;
                        }
                }
            }
        }
    }
}
