/*
 * Shows an acupoint's level, experience and costs and lets the player choose upgrade goods,
 * previewing the result before the upgrade request is sent. Init loads the xue from
 * ChongXueManager and builds the goods grid; each UpCell click goes to CellOnClick, which updates
 * m_AddExp and m_UseGoodsId, rebuilds the preview m_CurChongxue and calls RefreshData. OnUpClick
 * sends the chosen goods; on success UpCallBack starts a slider animation stepped by Update, and
 * EndMoneyUpCallBack then shows the fight-power change and calls Init to reload. m_IsCanMoneyUp
 * stays false from the request until that end or a failed reply.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class AcuPointUpPage : UIPage
    {
        public delegate void UpSuccessCallBack(ChongXue xue);
        private const float DELAY_TO_REFRESH = 0.5f;

        public UIWidget m_SkillWg;
        public UILabel m_SkillName;
        public UILabel m_SkillLv;
        public UILabel m_LVTitle;
        public UILabel m_Decs;

        public UILabel m_MoneyLb;
        public UILabel m_BtnLb;

        public UILabel m_SliderLb;
        public UISlider m_ExpSd;
        public UIScrollBar m_ExpSB;

        public UILabel m_NeedMoneyLb;

        public GameObject m_NeedMoney;

        public UIScrollView m_ScrollView;

        public GameObject m_XueEffect;

        public UIGrid m_Grid;
        public UpSuccessCallBack m_CallBack;
        /// <summary>
        /// Reference returned by ChongXueManager.GetXue; only Init reassigns it, so between Init
        /// calls it is the base that every preview is generated from.
        /// </summary>
        public ChongXue m_Chongxue;

        public GameObject m_ToUpEffect;
        public UILabel m_ToUpLv;

        public GameObject m_AddWg;
        public UILabel m_AddExpEffect;

        public UILabel m_RubyLb;

        public GameObject m_AddEffect;
        public GameObject m_MoveEffect;

        public GameObject m_MovePanel;

        /// <summary>
        /// Hero fight power saved in OnUpClick before the request, compared with the new value in
        /// EndMoneyUpCallBack.
        /// </summary>
        private int m_BefFightPower = 0;
        /// <summary>
        /// Gold cost of m_AddExp as last computed by RefreshData; OnUpClick compares it with the
        /// player's gold.
        /// </summary>
        private int m_UpNeedMoney = 0;
        /// <summary>
        /// Running total of experience from the selected goods: it grows or shrinks on each cell
        /// click and is reset to 0 in Init.
        /// </summary>
        private int m_AddExp = 0;

        /// <summary>
        /// Holds one entry per add click, so a goods id clicked three times appears three times and
        /// becomes three single items in CreatItems.
        /// </summary>
        private List<int> m_UseGoodsId = new List<int>();  //需要使用的道具

        /// <summary>
        /// Preview of m_Chongxue with m_AddExp applied; Init resets it to m_Chongxue, so no preview
        /// shows until a cell is clicked.
        /// </summary>
        public ChongXue m_CurChongxue;

        /// <summary>
        /// Goes false when the upgrade request is sent and back to true on a failed reply or when
        /// the animation ends.
        /// </summary>
        private bool m_IsCanMoneyUp = true;  //是否可以进行升级

        /// <summary>
        /// Slider animation state: m_AniLv and m_AniExp are the shown level and experience within
        /// it, m_MoveSpeed is experience added per step, and m_AniTime counts steps down from 20.
        /// </summary>
        private bool m_IsGoAni;
        private float m_MoveSpeed;
        private ChongXue m_AniChongxue;
        private int m_AniLv;
        private float m_AniExp;
        private float m_TotleExp;
        /// <summary>
        /// Input blocker created in UpSliderEffect and switched off in EndMoneyUpCallBack.
        /// </summary>
        private UIObstructBox m_obj;
        private float m_AniTime = 20f;

        protected override void DoOpen()
        {
            base.DoOpen();
        }

        //开启对话框时调用
        public void Init(int heroid, int acuPointId)
        {
            m_ToUpEffect.gameObject.SetActive(false);
            //创建冲穴图标
            XueIcon xue = IconFact.CreateXueIcon(acuPointId, null);
            UITools.AddChildAutoDepth(xue.gameObject, m_SkillWg);

            // m_CurChongxue starts as the same xue, so RefreshData shows no preview at first.
            m_Chongxue = ChongXueManager.Instance.GetXue(heroid, acuPointId);
            m_CurChongxue = m_Chongxue;
            m_UseGoodsId.Clear();
            //初始创建显示
            m_SkillName.text = m_Chongxue.GetName();

            m_BtnLb.text = LanguageManager.Instance.GetText("chongxue", "goodsStenge");
            m_MoneyLb.text = LanguageManager.Instance.GetText("chongxue", "moneyStreng");
            m_LVTitle.text = LanguageManager.Instance.GetText("chongxue", "lv");

            int nowExp = m_Chongxue.LevelExp;  //当前穴的等级经验
            int nextExp = m_Chongxue.GetNeedExp(m_Chongxue.Level + 1);  //到下一级所需要的经验
            int leftExp = nextExp - nowExp;  //下一级还差的经验

            //金砖显示
            if (m_Chongxue.GetNeedRuby(leftExp) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
            {
                // Marks the ruby label as not affordable when the rubies needed to cover the whole
                // remaining gap exceed the player's; e.g. LevelExp 40 with 100 needed prices a
                // leftExp of 60.
                m_RubyLb.color = UICommon.Color_NoEnoughMoney;
            }
            else
            {
                m_RubyLb.color = Color.white;
            }
            m_RubyLb.text = m_Chongxue.GetNeedRuby(leftExp).ToString();

            //如果达穴位可提升的最大等级
            if (m_Chongxue.Level >= m_Chongxue.GetMaxLevel())
            {
                m_Decs.text = LanguageManager.Instance.GetText("chongxue", "isMaxChongXueLevel");
            }
            else
            {
                // Fraction of the way to the next level, e.g. 40 of 100 gives 0.4; skipped at max
                // level, where there is no next level to fill.
                m_ExpSd.value = (float)m_Chongxue.LevelExp / (float)m_Chongxue.GetNeedExp(m_Chongxue.Level + 1);
            }

            // Clears any selection left from before, since Init also runs again after each upgrade
            // animation.
            m_AddExp = 0;
            m_UpNeedMoney = 0;
            if (m_Chongxue.Level < m_Chongxue.GetMaxLevel())
            {
                CreatGoods();

            }
            else
            {
                // At max level no goods can be used, so the grid is only emptied.
                UITools.CleanParentChlid(m_Grid.gameObject);
            }
            RefreshData(m_Chongxue, false);
        }

        //创建升级的道具
        private void CreatGoods()
        {
            UITools.CleanParentChlid(m_Grid.gameObject);
            List<int> needGoodIds = m_Chongxue.GetExpGoodsIds();
            // Moves Goods.ChongxueObjid to the front of the list so its cell is placed first.
            if (needGoodIds.Contains(Goods.ChongxueObjid))
            {
                needGoodIds.Remove(Goods.ChongxueObjid);
                needGoodIds.Insert(0, Goods.ChongxueObjid);
            }
            // The grid has already been emptied, so at max level the page shows no cells.
            if (m_Chongxue.Level == m_Chongxue.GetMaxLevel())
            {
                return;
            }
            foreach (int id in needGoodIds)
            {
                if (GoodsManager.Instance.GetGoodsNum(id) == 0)  //如果这种道具用光了，就不放置了
                {
                    continue;
                }
                GameObject creatObj = UITools.CreatObj("UI/Pages/Skill/UpCell");
                UpCell cell = creatObj.GetComponent<UpCell>();
                // Each cell reports its add and remove clicks back through CellOnClick.
                cell.Init(id,CellOnClick );
                
                UITools.AddChild(creatObj, m_Grid.gameObject);

                creatObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

                // The cell's object is named after its goods id.
                cell.gameObject.name = id.ToString();
            }
            // Reposition lays out the newly added cells and ResetPosition scrolls the view back to
            // its start.
            m_Grid.enabled = true;
            m_Grid.Reposition();
            m_ScrollView.enabled = true;
            m_ScrollView.ResetPosition();

        }

        /**  加载数据  **/
        public void RefreshData(ChongXue cx, bool IsClick = false)
        {
            // cx is either the real xue (from Init) or the preview m_CurChongxue (from
            // CellOnClick); the level label and main slider read m_Chongxue, while the costs and
            // the overlay bar read cx.
            if (cx == null)
            {
                return;
            }
            m_Decs.text = cx.GetDesc();
            if (IsClick)
            {
                // Shows the target-level marker only when the preview reaches a higher level than
                // the real xue.
                if (m_CurChongxue.Level > m_Chongxue.Level)
                {
                    m_ToUpEffect.gameObject.SetActive(true);
                    m_ToUpLv.text = LanguageManager.Instance.GetText("common", "level") + m_CurChongxue.Level;
                }
                else
                {
                    m_ToUpEffect.gameObject.SetActive(false);
                }
            }
            //如果达穴位可提升的最大等级
            if (cx.Level >= cx.GetMaxLevel())
            {
                m_Decs.text = LanguageManager.Instance.GetText("chongxue", "isMaxChongXueLevel");

                // At max level with goods selected, the experience text shows the max-level
                // requirement as full and the gold cost is coloured against the player's gold.
                if (m_AddExp > 0)
                {
                    m_SkillLv.text = LanguageManager.Instance.GetText("common", "level") + m_Chongxue.Level;
                    m_SliderLb.text =m_CurChongxue .GetNeedExp(m_CurChongxue.GetMaxLevel()) + "/" + m_CurChongxue.GetNeedExp(m_CurChongxue.GetMaxLevel());

                    m_NeedMoney.gameObject.SetActive(true);
                    if (m_CurChongxue.GetNeedGoldForExp(m_AddExp) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                    {
                        m_NeedMoneyLb.color = UICommon.Color_NoEnoughMoney;
                    }
                    else
                    {
                        m_NeedMoneyLb.color = Color.white;
                    }
                    m_NeedMoneyLb.text = m_CurChongxue.GetNeedGoldForExp(m_AddExp).ToString();
                    m_UpNeedMoney = m_CurChongxue.GetNeedGoldForExp(m_AddExp);
                    m_ExpSB.gameObject.SetActive(true);
                    // The value is divided by itself, so the bar is full (1) at max level.
                    m_ExpSB.barSize = (float)m_CurChongxue.GetNeedExp(m_CurChongxue.GetMaxLevel()) / (float)m_CurChongxue.GetNeedExp(m_CurChongxue.GetMaxLevel());
                }
            }

            float sliderExp = 0f;
            // The main slider keeps the real LevelExp while the preview stays in the same level
            // and drops to 0 once the preview passes a level.
            if (m_CurChongxue.Level <= m_Chongxue.Level)
            {
                sliderExp = m_Chongxue.LevelExp;
            }
            m_SkillLv.text = LanguageManager.Instance.GetText("common", "level") + m_Chongxue.Level;
            // Skipped when the max-level text above was set with goods selected, so that text is
            // not overwritten.
            if (m_AddExp == 0 || cx.Level < cx.GetMaxLevel())
            {
                m_SliderLb.text = cx .LevelExp+ "/" + cx.GetNeedExp(cx.Level + 1);
            }
            // E.g. a real LevelExp of 40 of 100 gives 0.4; with the preview in a higher level
            // sliderExp is 0 and the slider empties.
            m_ExpSd.value = sliderExp / m_Chongxue.GetNeedExp(m_Chongxue.Level + 1);

            // m_ExpSB overlays the preview's progress: if 30 added experience leaves the preview
            // in the same level at 70 of 100, barSize is 0.7 while the slider stays at 0.4.
            if (m_AddExp > 0)
            {
                m_ExpSB.gameObject.SetActive(true);
                m_NeedMoney.gameObject.SetActive(true);
                m_NeedMoneyLb.text = cx.GetNeedGoldForExp(m_AddExp).ToString();
                m_UpNeedMoney = cx.GetNeedGoldForExp(m_AddExp);
                // At max level the full bar set above is kept.
                if (cx.Level < cx.GetMaxLevel())
                {
                    m_ExpSB.barSize = (float)cx.LevelExp / (float)cx.GetNeedExp(cx.Level + 1);
                }
            }
            else
            {
                // With no goods chosen, the cost and the preview bar are hidden.
                m_NeedMoney.gameObject.SetActive(false);
                m_ExpSB.barSize = 0;
                m_ExpSB.gameObject.SetActive(false);
            }
        }

        public void CellOnClick(bool isAdd,int Goodsid)
        {
            // Adding and removing use the same per-unit amount, so one add followed by one remove
            // of the same goods returns m_AddExp to its earlier value.
            int addExp = m_Chongxue.GetExpGoodsSupplyExp(Goodsid);
            if (isAdd)
            {      
                m_AddExp += addExp;
                m_UseGoodsId.Add(Goodsid);
                AddExpEffect(addExp);
            }
            else
            {
                m_AddExp -= addExp;
                ReMoveUseGoods(Goodsid);
               
            }
        
            // The preview is rebuilt from the real xue with the whole running total, not stacked
            // on the previous preview.
            m_CurChongxue = ChongXueManager.Instance.GenerateXueForAddExp(m_Chongxue, m_AddExp);
            RefreshData(m_CurChongxue, true);
        }

        public void AddExpEffect(int addexp)
        {
            if (m_AddWg == null)
            {
                LogFact.Inst().LogError("AddExpEffect ->  m_AddWg is null");
                return;
            }
            m_AddWg.gameObject.SetActive(true);
            // Clones the template label under m_AddWg on every add, so repeated clicks create
            // separate floating labels.
            GameObject go = GameObject.Instantiate(m_AddExpEffect.gameObject) as GameObject;
            UITools.AddChild(go, m_AddWg.gameObject);
            go.gameObject.SetActive(true);
         
            UILabel eff = go.GetComponent<UILabel>();
            eff.text = m_CurChongxue.GetName() + " +"+ addexp.ToString();

            m_AddEffect.gameObject.SetActive(true);
            // Uses the same bar effect that UpChongxueAni plays on each level rollover.
            GameObject creat = UITools.CreatEffect("mf_chongxujingyantiao_dontai",2f);
            UITools.AddChildSafe(creat, m_AddEffect);
        }

        private void ReMoveUseGoods(int goodsId)
        {
            for (int i = 0; i < m_UseGoodsId.Count; i++)
            {
                if (m_UseGoodsId[i] == goodsId)
                {
                    // Removes only the first match, in step with one list entry per add click; an
                    // id that is not in the list leaves the list unchanged.
                    m_UseGoodsId.RemoveAt(i);
                    break;
                }
            }
        }

        public void OnMoneyUpClick()
        {
            // The ruby upgrade opens ChongXueRubyUpPage for the real xue, except at max level.
            if (m_Chongxue.Level >= m_Chongxue.GetMaxLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("chongxue", "xueIsMaxLevel"));
                return;
            }
            ChongXueRubyUpPage page = UIPageManager.Instance.OpenPage("Skill/ChongXueRubyUpPage") as ChongXueRubyUpPage;
            page.Init(m_Chongxue);
        }



        /// <summary>
        /// 冲穴升级方法
        /// </summary>
        public void OnUpClick()
        {

            // Blocks while an earlier request or its animation is still running.
            if(!m_IsCanMoneyUp)
            {
                return;
            }
            // With nothing selected, the player is asked for goods instead of a request being
            // sent.
            if (m_AddExp != 0)
            {
                List<Item> useItems = CreatItems(m_UseGoodsId);
                if (m_UpNeedMoney <= UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                {
                    m_IsCanMoneyUp = false;
                    // Fight power before the upgrade, compared later in EndMoneyUpCallBack.
                    m_BefFightPower = HeroManager.Instance.GetHero(m_CurChongxue.HeroId).FightPower.BaseValue;
                    // Generated from m_Chongxue with no added experience before the request, so
                    // the animation starts from the level and LevelExp the player had.
                    m_AniChongxue = ChongXueManager.Instance.GenerateXueForAddExp(m_Chongxue, 0);
                    ChongXueManager.Instance.LevelUpUseGoods(m_Chongxue.HeroId, m_Chongxue.Id, useItems, UpCallBack, null);
                }
                else
                {
                    AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("chongxue", "needGoods"));
            }
        }

        private void UpCallBack(int errorCode, object extraObj, object customObj)
        {
            // errorCode 0 is success; any other code only re-enables the button and leaves the
            // selection and preview as they were.
            if (errorCode == 0)
            {
                InitXueEffect();
                //播放音乐
                GameAudioMgr.Inst.Play("acupointLvUp");
                UpSliderEffect();
                // Lets an open ZhenRongMainPage show the new acupoint state.
                RefreshChongxueInfo(m_Chongxue.Id);
            }
            else
            {
                m_IsCanMoneyUp = true;
            }
        }

        private void UpSliderEffect()
        {
            // The obstruct box blocks the page's input during the animation; EndMoneyUpCallBack
            // switches it off.
            m_obj = BoxManager.intance.CreatNorObstructBox(gameObject);
            m_AniExp = 0f;
            // A slider at 0 (e.g. RefreshData zeroed it because the preview passed a level) starts
            // the animation at 0, so it must also cover the old LevelExp; otherwise it starts at
            // the old LevelExp. With 200 added, an old LevelExp of 40 and m_AniTime 20, the first
            // case moves 240/20 = 12 per step from 0 and the second 10 per step from 40.
            if (m_ExpSd.value == 0f)
            {
                m_MoveSpeed = (m_AddExp + m_AniChongxue.LevelExp) / m_AniTime;
            }
            else
            {
                m_AniExp += m_AniChongxue.LevelExp;
                m_MoveSpeed = m_AddExp / m_AniTime;
            }
            m_AniLv = m_AniChongxue.Level;
            m_IsGoAni = true;
        }

        private void RefreshSliderAni()
        {
            if (m_IsGoAni)
            {
                // One step per Update call, so the animation's length is counted in frames, not
                // seconds.
                m_AniTime--;
                if (m_AniTime > 0f)
                {
                    m_AniExp += m_MoveSpeed;
                    // Reads the value set on the previous step; once it reaches 1, UpChongxueAni
                    // moves on to the next level.
                    if (m_ExpSd.value >= 1f)
                    {
                        UpChongxueAni();
                    }
                    else
                    {
                        // Progress within the shown level against the next level's needExp from
                        // the level model, e.g. 100 of 240 gives about 0.417.
                        float progress = m_AniExp / ChongXue.GetLevelModel(m_AniChongxue.Id, m_AniLv + 1).needExp;
                        m_ExpSd.value = progress;
                    }
                }
                else
                {
                    EndMoneyUpCallBack();
                    m_IsGoAni = false;
                    // Restores the countdown so the next upgrade animates for the same number of
                    // steps.
                    m_AniTime = 20f;
                }
            }
        }

        private void UpChongxueAni()
        {
            // Keeps the overflow, e.g. 130 against a requirement of 120 leaves 10 toward the
            // following level.
            m_AniExp -= ChongXue.GetLevelModel(m_AniChongxue.Id, m_AniLv + 1).needExp;
            m_AniLv++;
            m_SkillLv.text = LanguageManager.Instance.GetText("common", "level") + m_AniLv;
            float progress = m_AniExp / ChongXue.GetLevelModel(m_AniChongxue.Id, m_AniLv + 1).needExp;
            m_ExpSd.value = progress;
            GameObject effect = UITools.CreatEffect("mf_chongxujingyantiao_dontai", 2f);
            UITools.AddChildSafe(effect, m_AddEffect);
        }

        private void Update()
        {
            if (m_IsGoAni)
            {
                RefreshSliderAni();
            }
        }

        private void EndMoneyUpCallBack()
        {
            m_obj.SetBoxStage(false);
            // Compares the power saved in OnUpClick with the hero's power now.
            BoxManager.intance.CreatPowerShowBox(m_BefFightPower,HeroManager.Instance.GetHero(m_CurChongxue.HeroId).FightPower.BaseValue);
            m_IsCanMoneyUp = true;
            // Init reloads the xue, the costs and the goods grid, and clears the selection for the
            // next upgrade.
            Init(m_Chongxue.HeroId, m_Chongxue.Id);
            ChongXue xue = ChongXueManager.Instance.GetXue(m_Chongxue.HeroId, m_Chongxue.Id);
        }

        private List<Item> CreatItems(List<int> goodsid)
        {
            List<Item> items = new List<Item>();
            foreach (int id in goodsid)
            {
                // Each entry becomes its own item of count 1, so repeated ids give repeated items
                // rather than one combined count.
                Item item = Item.GoodsToItem(id, 1);
                items.Add(item);
            }
            return items;
        }

        public void SetUpSucceesCallBack(UpSuccessCallBack callBack)
        {
        }

        /// <summary>
        /// 提升冲穴成功的回调
        /// </summary>
        /// <param name="xue"></param>
        public void ChongXueUpSuccessCallBack(ChongXue xue)
        {
            InitXueEffect();
        }

        /// <summary>
        /// 播放冲穴升级成功特效
        /// </summary>
        private void InitXueEffect()
        {
            GameObject effect = UITools.CreatEffect("mf_chongxueqianghua_texiao",3f);
         
            UITools.AddChildSafe(effect, m_XueEffect.gameObject);
        }

        /// <summary>
        /// 播放道具特效
        /// </summary>
        private void InitUpItemEffect()
        {
            for (int i = 0; i < m_Grid.GetChildList().Count; i++)
            {
                GameObject childObj = m_Grid.GetChild(i).gameObject;
                // The grid's children come from CreatGoods, each an instance of the UpCell prefab.
                UpCell cell = childObj.GetComponent<UpCell>();
                cell.ShowUpEffect();
            }
        }

        /// <summary>
        /// 刷新主页面冲穴信息
        /// </summary>
        /// <param name="chongxueid"></param>
        public void RefreshChongxueInfo(int chongxueid)
        {
            ZhenRongMainPage zz = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
            // Refreshes only when GetPage yields a ZhenRongMainPage; otherwise nothing happens.
            if (zz != null)
            {
                zz.RefreshChongXueInfo(chongxueid);
            }
        }
    }
}
