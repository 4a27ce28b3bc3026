/*
 * Builds and refreshes the rank (title) panel: the current rank, a horizontal list of earlier and
 * upcoming ranks, progress toward the next rank, the current and next attributes, and the daily
 * salary rewards. Init reads the player's current title into m_CurTitle, and every other builder
 * then works from that cached value. The rank list is built partly at once and partly by a
 * coroutine in batches, and ends by scrolling so the current rank is in view. The salary claim,
 * the rank-up and the server refresh each run through TitleManager with a callback; a successful
 * callback updates the button state or rebuilds the whole panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using ProtoBuf;

namespace CysaVel.UI
{
    public class TitleInfo : MonoBehaviour
    {
        /// <summary>
        /// Number of early rank ids handled synchronously by InitTitleList; the loop there stops
        /// before this id, so ids 1 to 4 at most are built at once.
        /// </summary>
        private const int MAX_INIT_NUM = 5;
        /// <summary>
        /// Number of cells the coroutine creates before it repositions the grid and yields a frame.
        /// </summary>
        private const int GROUP_LOAD_NUM = 5;
        //  UI
        public UISlider m_Progress;         //  进度条
        public UILabel m_ProgressLb;        //  进度文本
        public UILabel m_TodayCanGet;       //  每日军功
        public GameObject m_titleScrollView;      //  官衔列表scrollview
        public UIGrid m_titleGrid;             //  官衔列表grid
        public UIWidget m_titleDrag;       //  官衔列表拖动区域
        public UIToggle m_Toggle;           //  显示头衔按钮
        public UILabel m_dailySalary;       //  官衔日薪标签
        public UILabel m_takeTitleLb;       //  头衔标签
        public UILabel m_dayReceive;        //  每日一次标签
        public UILabel m_getLb;             //  领取每日军功
        public UILabel m_grayGetLb;         //  已领取
        public UILabel m_upLb;              //  升级
        public UILabel m_junGong;           //  军功标签
        public UILabel m_curStep;           //  当前爵位
        public UILabel m_nextStep;          //  下一爵位
        public UILabel m_needHuFu;          //  所需虎符
        public UIWidget m_curTitleWg;        //  当前爵位节点
        public UIScrollView m_canGetRewardScrollView;    //  领奖滚动scrollview
        public UIGrid m_canGetRewardGrid;           //  领奖滚动grid
        public UIWidget m_getRewardDrag;     //  领奖拖动空间
        public UIGrid m_curAttGrid;          //  增加的属性
        public UIGrid m_nextAttGrid;         //  当前的属性
        public UISprite m_getBtnBg;          //  领奖按钮背景
        public UIButton m_getBtn;            //  当前按钮
        public UIWidget m_effect;            //  升级特效
        public UIRedTip m_redTip_dayJunGongGet; // 红点事件 军功领取
        public UIRedTip m_redTip_LvUp; // 红点事件 军阶升华

        //  军功触发节点
        public UIWidget m_sourceWg;
        public GameObject m_bg;

        /// <summary>
        /// Cached current title; set at the start of Init and read by every builder, so it must be
        /// set before any of them runs.
        /// </summary>
        private Title m_CurTitle;
        /// <summary>
        /// Fight power saved just before a rank-up request, so the success callback can show the
        /// before and after values.
        /// </summary>
        private int m_preBattlePower;
        private Coroutine m_loadCoroutine;
        /// <summary>
        /// Rewards built by InitDailyReward, kept so the salary callback can show the same list
        /// without building it again.
        /// </summary>
        private List<Reward> m_DailyReward = null;
        /// <summary>
        /// Toggle state for the source popup: true means the next click opens it, false means the
        /// next click closes it.
        /// </summary>
        private bool IsShowPropSource = true;

        //  初始化
        public void Init(bool isneedServer = true )
        {
            // Read first, because every Init step below depends on the current title.
            m_CurTitle = TitleManager.Instance.GetCurPlayerTitle();
            //  创建当前爵位                                  
            GameObject descell = UITools.CreatObj("UI/Pages/Title/TitleDesCell");
            TitleDesCell desCell = descell.gameObject.GetComponent<TitleDesCell>();
            if (desCell != null)
            {
                desCell.Init(m_CurTitle);
            }
            UITools.AddChildAutoDepth(descell, m_curTitleWg);
            // Starts with the claim button grayed, so it cannot be pressed before the claim state
            // is known.
            IsCanGet(false);
            InitProgress();
            SetToggleStateFromTitle();
            InitCurTitle();
            InitTitleList();
            InitText();
            InitAttGrid();
            // With a server refresh, the button state is set later by OnUpdateSalary; otherwise it
            // uses the claim flag already held on the local title.
            if (isneedServer)
            {
                TitleManager.Instance.RefreshTitleDailyInfo(OnUpdateSalary);
            }
            else
            {
                Title title = TitleManager.Instance.GetCurPlayerTitle();
                IsCanGet(title.IsCanSalary);
            }
            InitDailyReward();

            m_redTip_dayJunGongGet.Init(TipRedShowType.ZhanduiTitleGetDayJunGong);
            m_redTip_LvUp.Init(TipRedShowType.ZhanduiTitleLvUp);
        }


        /// <summary>
        /// 创建已获得头衔
        /// </summary>
        /// <param name="titleId">当前批次创建的表中的id</param>
        /// <param name="maxId">已领取头衔的最大ID</param>
        private void LoadHasGetTitleCell(int titleId, int maxId)
        {
            // Only ranks below maxId count as already gained, so a call with titleId at or above
            // maxId creates nothing.
            if (titleId < maxId)
            {
                GameObject descell = UITools.CreatObj("UI/Pages/Title/TitleDesCell");
                if (descell != null)
                {
                    TitleDesCell desCell = descell.GetComponent<TitleDesCell>();
                    if (desCell)
                    {
                        Title title = TitleManager.Instance.GenerateTitle(titleId);
                        desCell.Init(title);
                    }
                    UITools.AddChild(descell, m_titleGrid.gameObject);
                }
            }
        }


        /// <summary>
        /// 列表创建太耗时，每批次创建5 个 ，上边已经创建了4个
        /// </summary>
        /// <param name="i">批次创建初始ID</param>
        /// <param name="maxId">已领取头衔的最大ID</param>
        /// <returns></returns>
        IEnumerator DelayLoadNotGet(int i, int maxId)
        {
            // Counts the cells in the current batch; after every GROUP_LOAD_NUM cells the grid is
            // repositioned and the coroutine yields one frame.
            int index = 0;          //  当前批次计数
            int titleId = i;
            //  已领取头衔
            while (titleId < maxId)
            {
                LoadHasGetTitleCell(titleId, maxId);
                if (index < GROUP_LOAD_NUM)
                    index++;
                if (index >= GROUP_LOAD_NUM)
                {
                    index = 0;
                    m_titleGrid.Reposition();
                    yield return titleId;
                }
                titleId++;
            }

            //  刷新最后一批
            if (titleId == maxId)
            {
                LoadCurAndNotGetTitle();
            }

            // A final reposition and offset, because cells added after the last yield are not laid
            // out yet.
            m_titleGrid.Reposition();
            SetScrollViewOffset();
            yield return null;
        }

        /// <summary>
        /// 创建当前头衔及后面几级未获得头衔
        /// </summary>
        private void LoadCurAndNotGetTitle()
        {
            //  当前头衔
            GameObject descell = UITools.CreatObj("UI/Pages/Title/TitleDesCell");
            if (descell)
            {
                TitleDesCell desCell = descell.GetComponent<TitleDesCell>();
                if (desCell)
                {
                    desCell.Init(m_CurTitle);
                }
                UITools.AddChild(descell, m_titleGrid.gameObject);
            }

            //  未领取头衔
            int MAX_MORE_NUM = 4;
            // Example: current id 8 and top id 10 give a limit of 10, so the loop runs for ids 8
            // and 9; at the top rank the loop does not run and only the current cell is added.
            int minTitleId = (m_CurTitle.Id + MAX_MORE_NUM) <= Title.GetMaxId() ? (m_CurTitle.Id + MAX_MORE_NUM) : Title.GetMaxId();
            for (int titleId = m_CurTitle.Id; titleId < minTitleId; ++titleId)
            {
                GameObject descell1 = UITools.CreatObj("UI/Pages/Title/TitleDesCell");
                if (descell1)
                {
                    TitleDesCell desCell = descell1.GetComponent<TitleDesCell>();
                    if (desCell)
                    {
                        // Each cell is built from GenerateNextTitle of the loop id, not from the
                        // loop id itself.
                        desCell.Init(TitleManager.Instance.GenerateNextTitle(titleId));
                    }
                    UITools.AddChild(descell1, m_titleGrid.gameObject);
                }
            }
        }

        //  初始化官衔列表
        public void InitTitleList()
        {
            // Clears the old cells, because this method also runs again whenever Init runs after a
            // rank-up.
            UITools.CleanParentChlid(m_titleGrid.gameObject);

            // Ids start at 1 and stop before the current id and before MAX_INIT_NUM, so at most
            // ids 1 to 4 are built here.
            for (int titleId = 1; titleId < m_CurTitle.Id; ++titleId)
            {
                if (titleId >= MAX_INIT_NUM)
                {
                    break;
                }

                LoadHasGetTitleCell(titleId, m_CurTitle.Id);
            }

            // Enables the grid and lays out this first group at once, before the scroll offset is
            // applied.
            m_titleGrid.enabled = true;
            m_titleGrid.Reposition();

            //  设置最大化显示
            SetScrollViewOffset();

            //  对后面的预创建
            if (m_CurTitle.Id > MAX_INIT_NUM)
            {
                m_loadCoroutine = StartCoroutine(DelayLoadNotGet(MAX_INIT_NUM, m_CurTitle.Id));
            }
            else
            {
                LoadCurAndNotGetTitle();
                SetScrollViewOffset();
            }
        }

        /// <summary>
        /// 设置scrollview最大化位置
        /// </summary>
        private void SetScrollViewOffset()
        {
            //  初始化设置最大化位置
            UIPanel drap_panel = m_titleScrollView.GetComponent<UIPanel>();
            // Dragging is enabled only when the total cell width (child count times cell width) is
            // wider than the panel's view.
            if (m_titleGrid.transform.childCount * m_titleGrid.cellWidth > drap_panel.GetViewSize().x)
            {
                m_titleDrag.enabled = true;
            }
            else
            {
                m_titleDrag.enabled = false;
            }
            // The clip offset and the local position move by the same amount in opposite
            // directions, which scrolls the content and keeps the panel on screen. Cells are laid
            // out by id from 1, so the current title sits at index Id - 1; with cell width 200 and
            // id 3, the offset is 400 and the position is -400.
            drap_panel.clipOffset = new Vector2(m_titleGrid.cellWidth * (m_CurTitle.Id - 1), 0);
            m_titleScrollView.transform.localPosition = new Vector3(-m_titleGrid.cellWidth * (m_CurTitle.Id - 1), 0, 0);
        }


        /// <summary>
        ///         当前官衔
        /// </summary>
        public void InitCurTitle()
        {
            // Clears the current-rank node before adding a fresh cell, so it holds one cell.
            UITools.CleanParentChlid(m_curTitleWg.gameObject);

            GameObject descell = UITools.CreatObj("UI/Pages/Title/TitleDesCell");
            if (descell)
            {
                TitleDesCell desCell = descell.GetComponent<TitleDesCell>();
                if (desCell)
                {
                    desCell.Init(m_CurTitle);
                }
                UITools.AddChildAutoDepth(descell, m_curTitleWg);
            }
        }

        //  初始化标签文本
        public void InitText()
        {
            m_junGong.text = LanguageManager.Instance.GetText("title", "junGong");
            m_dailySalary.text = LanguageManager.Instance.GetText("title", "daySalary");
            m_dayReceive.text = LanguageManager.Instance.GetText("title", "oneDayOneTime");
            m_getLb.text = LanguageManager.Instance.GetText("title", "get");
            m_upLb.text = LanguageManager.Instance.GetText("title", "upQuality");
            m_grayGetLb.text = LanguageManager.Instance.GetText("title", "get");
            m_takeTitleLb.text = LanguageManager.Instance.GetText("title", "chooseToShowTitle");
            // Shows how much military merit can still be gained today, taken from the player.
            long canGetJunGong = UserManager.Instance.CurPlayer.GetLeftCanGetJunGongDay();
            m_TodayCanGet.text = string.Format(LanguageManager.Instance.GetText("title", "todayCanGet"), canGetJunGong);
            m_TodayCanGet.gameObject.SetActive(true);
            //  升级虎符
            if (m_CurTitle.Id < Title.GetMaxId())
            {
                m_needHuFu.text = LanguageManager.Instance.GetText("title", "needHuFu") + "[e44949]" + Title.GetModel(m_CurTitle.Id + 1).hufu.ToString() + "[-]";
                m_needHuFu.gameObject.SetActive(true);
            }
            else
            {
                m_needHuFu.gameObject.SetActive(false);
            }
        }

        //  初始化进度条
        private void InitProgress()
        {
            long curJunGong = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.JunGong);
            // Progress is measured against the level-up cost of the next title; at the top rank
            // there is no next title, and both the label and the slider are left as they were.
            Title nextTitle = TitleManager.Instance.GenerateNextTitle(m_CurTitle.Id);
            if (nextTitle != null)
            {
                long totalJunGong = nextTitle.GetLevelUpCostJunGong();
                m_ProgressLb.text = curJunGong.ToString() + "/" + totalJunGong.ToString();
                // A zero cost would divide by zero, so the slider value is left unchanged in that
                // case; otherwise 300 of 1200 gives 0.25.
                if (totalJunGong != 0)
                {
                    m_Progress.value = (float)curJunGong / totalJunGong;
                }
            }
        }


        //  初始化每日官衔奖励
        private void InitDailyReward()
        {
            //  取得奖励
            List<Reward> _reward = Title.GetDailySalaryRewards(m_CurTitle.Id);
            //  创建
            UITools.CleanParentChlid(m_canGetRewardGrid.gameObject);
            for (int rewardIndex = 0; rewardIndex < _reward.Count; ++rewardIndex)
            {
                // Each reward icon is set to 85 by 85 and given a drag component, so dragging over
                // the icons scrolls the reward list.
                ItemIcon icon = IconFact.CreateRewardItemIcon(_reward[rewardIndex]);
                UITools.AddChild(icon.gameObject, m_canGetRewardGrid.gameObject);
                icon.SetSize(85, 85);
                icon.transform.gameObject.AddComponent<UIDragScrollView>();
            }
            //  grid设置
            m_canGetRewardGrid.enabled = true;
            m_canGetRewardGrid.Reposition();


            //  对内容大于面板的情况设置面板位置
            if (_reward.Count >= 3)
            {
                m_canGetRewardGrid.transform.localPosition = new Vector3(-92, 0, 0);
                m_getRewardDrag.enabled = true;
            }
            else
            {
                // With fewer rewards, the grid is shifted by half the span between the first and
                // last cell and dragging is turned off; cell width 100 and two rewards give 50,
                // one reward gives 0.
                float pos = m_canGetRewardGrid.cellWidth * (_reward.Count - 1) / 2;
                m_canGetRewardGrid.transform.localPosition = new Vector3(pos, 0, 0);
                m_getRewardDrag.enabled = false;
            }
            // Saved only after the icons are built, so the salary callback shows the same list.
            m_DailyReward = _reward;
        }

        //  显示头衔设置
        public void SetToggleStateFromTitle()
        {
            // Sets the toggle from the title's show flag; SetToggleStateToTitle sends the toggle's
            // value back to TitleManager.
            m_Toggle.value = m_CurTitle.Show;
        }

        /// <summary>
        /// 头衔开关
        /// </summary>
        public void SetToggleStateToTitle()
        {
            bool isShow = m_Toggle.value;
            TitleManager.Instance.ShowTitle(isShow);
        }

        //  初始化军阶属性
        public void InitAttGrid()
        {
            //  当前
            m_curStep.text = Title.GetModel(m_CurTitle.Id).titleName;
            //  下一级
            if (m_CurTitle.Id < Title.GetMaxId())
            {
                m_nextStep.text = Title.GetModel(m_CurTitle.Id + 1).titleName;
            }
            //  增加属性
            UITools.CleanParentChlid(m_curAttGrid.gameObject);
            // At most five attribute cells are created per grid; later entries are skipped but
            // still counted, and which five appear follows the dictionary's order.
            Dictionary<AttributeEnum, Attribute> curAttdic = m_CurTitle.GetAttributeDict();
            int creatNum = 0;
            foreach (Attribute value in curAttdic.Values)
            {
                if (creatNum < 5)
                {
                    GameObject attrfab = UITools.CreatObj("UI/Pages/Title/TitleAttrCell");
                    TitleAttrCell attrCell = attrfab.gameObject.GetComponent<TitleAttrCell>();
                    attrCell.Init(value);
                    // Current attributes use the pre-upgrade color, and next-rank attributes use
                    // the upgraded color.
                    attrCell.SetColorBeforeUp();
                    UITools.AddChild(attrfab, m_curAttGrid.gameObject);
                }
                creatNum++;
            }
            //  grid设置
            m_curAttGrid.enabled = true;
            m_curAttGrid.Reposition();

            //  下一级
            Title nextTitle = TitleManager.Instance.GenerateNextTitle(m_CurTitle.Id);
            creatNum = 0;

            //  当前属性值
            UITools.CleanParentChlid(m_nextAttGrid.gameObject);
            // At the top rank there is no next title, so this grid stays empty.
            Dictionary<AttributeEnum, Attribute> nextAttdic = nextTitle != null ? nextTitle.GetAttributeDict() : new Dictionary<AttributeEnum, Attribute>();
            foreach (Attribute value in nextAttdic.Values)
            {
                if (creatNum < 5)
                {
                    GameObject attrfab = UITools.CreatObj("UI/Pages/Title/TitleAttrCell");
                    TitleAttrCell attrCell = attrfab.gameObject.GetComponent<TitleAttrCell>();
                    attrCell.Init(value);
                    attrCell.SetColorUp();
                    UITools.AddChild(attrfab, m_nextAttGrid.gameObject);
                }
                creatNum++;
            }
            //  grid设置
            m_nextAttGrid.enabled = true;
            m_nextAttGrid.Reposition();
        }

        public void IsCanGet(bool isCan)
        {
            // Either the active label or the gray label is shown, never both, and the button is
            // grayed and disabled when claiming is not allowed.
            UITools.GrayObj(m_getBtn.gameObject, !isCan);
            m_getLb.gameObject.SetActive(isCan);
            m_grayGetLb.gameObject.SetActive(!isCan);
            m_getBtn.enabled = isCan;
        }

        /// <summary>
        /// 取得军功按钮
        /// </summary>
        public void OnclickSourceBtn()
        {
        }

        /// <summary>
        /// 升级回调，刷新页面
        /// </summary>
        private void UpDateTitle()
        {
            // Init runs with its default, so a rebuild after a rank-up also asks the server again
            // for the salary state.
            Init();
        }

        public void OnClickGetJunGong()
        {
            // The first click builds the source list for military merit under m_sourceWg; the next
            // click clears that node. m_bg follows the state in use before it flips.
            if (IsShowPropSource)
            {
                int prop_id = PlayerEconomy.EconomyidToPropid(EconomyEnum.JunGong);
                GameObject go = UITools.CreatObj("UI/Pages/Title/UIPropSource");
                if (go != null && go.GetComponent<UIPropSource>() != null)
                {
                    UIPropSource prop = go.GetComponent<UIPropSource>();
                    if (prop != null)
                    {
                        prop.Init(prop_id);
                    }
                }
                UITools.AddChildSafe(go, m_sourceWg.gameObject);
                // Sets the popup's depth from the source node, so it draws at that node's depth.
                UITools.SetDepth(go, m_sourceWg.depth);
            }
            else
            {
                UITools.CleanParentChlid(m_sourceWg.gameObject);
            }
            m_bg.SetActive(IsShowPropSource);
            IsShowPropSource = !IsShowPropSource;
        }

        /// <summary>
        /// 领取日常奖励
        /// </summary>
        public void OnClickGetSalary()
        {
            TitleManager.Instance.GetTitleDailySalary(OnGetSalaryCallBack);
        }

        /// <summary>
        /// 领取官俸队列回调
        /// </summary>
        public void OnGetSalaryCallBack(int errorCode, object extraObj, object customObj)
        {
            // An error code of 0 means success; any other code leaves the button and rewards
            // unchanged.
            if (0 == errorCode)
            {
                IsCanGet(false);
                if (m_DailyReward != null)
                {
                    // Shows the reward list cached by InitDailyReward; nothing is shown if the
                    // panel was never built.
                    BoxManager.intance.CreatGetRewardPage(m_DailyReward);
                }
            }
        }

        /// <summary>
        /// 升级按钮
        /// </summary>

        public void titleUp()
        {
            // The checks run in this order, and each failure shows a message and returns: top
            // rank, then tallies held, then merit held against the next rank's costs.
            if (Title.GetMaxId() <= m_CurTitle.Id)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("title", "isMaxTitle"));
                return;
            }

            int costHufu = Title.GetModel(m_CurTitle.Id + 1).hufu;
            int curHufu = GoodsManager.Instance.GetGoodsNum(Goods.HuFuGoodsId);
            if (costHufu > curHufu)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("title", "noHuFu"));
                return;
            }

            long junGong = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.JunGong);
            if (Title.GetModel(m_CurTitle.Id + 1).jungong > junGong)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("title", "unJunGong"));
                return;
            }
            // Saved before the request, because the callback compares it with the fight power
            // after the rank-up.
            m_preBattlePower = UserManager.Instance.CurPlayer.FubenFightPower;
            TitleManager.Instance.LevelUp(OnTitleLevelUpCallBack);
        }

        /// <summary>
        /// 升级队列完成回调
        /// </summary>
        public void OnTitleLevelUpCallBack(int errorCode, object extraObj, object customObj)
        {
            // On success, the panel is rebuilt first, then the effect plays and the change in
            // power is shown.
            if (0 == errorCode)
            {
                UpDateTitle();
                ShowUpEffect();
                BoxManager.intance.CreatPowerShowBox(m_preBattlePower, UserManager.Instance.CurPlayer.FubenFightPower);
            }
        }

        private void ShowUpEffect()
        {
            // Creates the rank-up effect under m_effect, then updates the depths under that node.
            GameObject upEffect = UITools.CreatEffect("ui_shengjiechenggong", 3.0f);
            UITools.AddChild(upEffect, m_effect.gameObject);
            UITools.UpdateDepeth(m_effect.gameObject);
        }


        /// <summary>
        /// 刷新是否可领取每日军功
        /// </summary>
        public void OnUpdateSalary(int errorCode, object extraObj, object customObj)
        {
            // Reads the claim flag from the title again after the server refresh, because
            // m_CurTitle was cached before the request.
            if (0 == errorCode)
            {
                Title title = TitleManager.Instance.GetCurPlayerTitle();
                IsCanGet(title.IsCanSalary);
            }
        }
    }
}
