/*
 * Renders one selectable activity card on a play-method list and opens that activity's page when
 * the card is clicked. Init stores a module id, looks up its display model and dispatches by
 * moduleId to a per-activity builder. Each builder fills the description, rebuilds the reward icon
 * grid, sets the stage line from unlock state and cached activity data, and may set up red-dot
 * tips. Convoy, field boss and Wulin cards also start repeating timers that refresh their status
 * text. OnDestroy stops those timers. The click handlers gate each page behind a module unlock
 * check and sometimes a country or team check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// Several per-activity sections follow one pattern: set text, clear and refill m_GoodsGrid,
    /// then write m_MethodStage. The rich text uses bracketed hex tags closed by "[-]". Literal
    /// tags such as "[64e181]" and "[63cdff]" appear inline with the same values as m_green and
    /// m_blue.
    /// </summary>
    public class PlayMethodCell : MonoBehaviour
    {
        /// <summary>
        /// Colour-tag prefixes for stage and buff text; every string that opens one of these is
        /// closed with "[-]".
        /// </summary>
        const string m_blue = "[63cdff]";
        const string m_red = "[ff644f]";
        const string m_green = "[64e181]";
        const string m_yellow = "[ffc778]";

        public UITextureWrap m_Bg;
        public UISprite m_MethodName;
        public UILabel m_Decs;
        public UIGrid m_GoodsGrid;
        public UIScrollView m_Scrol;
        public GameObject m_BgSp;
        public UILabel m_MethodStage;
        public GameObject m_Lock;
        /// <summary>
        /// Red dot for the activity itself; each builder inits it with its own TipRedShowType
        /// before showing or hiding it, or hides it outright for modes that have none.
        /// </summary>
        public UIRedTip m_redTip;
        /// <summary>
        /// Second red dot, for rewards. Only the arena and break-through builders init it, and only
        /// UpdateRedTip can show it; InitTextureAndTitle hides it first so a reused cell starts
        /// clear.
        /// </summary>
        public UIRedTip m_redTipReward;
        /// <summary>
        /// Anchor widget that UICommon.CreatDoubleRewardTip fills for convoy, arena, destroy-enemy,
        /// field boss and break-through.
        /// </summary>
        public UIWidget m_widgetDoubleRewardTip;
        public UILabel m_buffLeftTime;
        public GameObject m_WorldBossRuleBtn;

        /// <summary>
        /// Container for the field-boss double-reward countdown; Init hides it and RefreshTime
        /// shows it only while the time text is non-empty.
        /// </summary>
        public GameObject m_YewaiBossDoubleTimeGm;
        public UILabel m_YewaiBossDoubleTimeDecs;


        /// <summary>
        /// Module id given to Init; it is also the key used to read this card's entry from
        /// PlayMethodManager.Instance.ShowData.
        /// </summary>
        private int m_Id;
        private bool m_IsEffect;
        /// <summary>
        /// Display row for this module: background path, title sprite name, description text,
        /// moduleId and reward-table id.
        /// </summary>
        private DictPlayMethod.Model m_Model;

        /// <summary>
        /// Timer ids from TimerFactory; 0 means no timer is running, and OnDestroy resets them to 0
        /// after removing them.
        /// </summary>
        private int m_convoyTimeId;
        private int m_YewaiBossTimerId;
        private int m_WulingZhenBaTime;

        /// <summary>
        /// Must be called before any click, because OnClick and OnClickWorldBossRule read m_Model.
        /// The id is cast to DictModuleEnum to fetch the model, so it must be a module id that the
        /// play-method table knows.
        /// </summary>
        public void Init(bool isEffect, int id)
        {
            // Starts the double-reward countdown hidden; only the field-boss refresh can reveal
            // it, so a card reused for another mode does not keep it visible.
            m_YewaiBossDoubleTimeGm.gameObject.SetActive(false);
            // The plain background sprite is shown only for non-effect cards.
            m_BgSp.gameObject.SetActive(!isEffect);
            m_IsEffect = isEffect;
            m_Id = id;
            //model
            m_Model = DictDataManager.Instance.dictPlayMethod.GetMethodModelByModuleId((DictModuleEnum)id);

            // Lock is hidden up front; the per-mode builders then set it from their unlock checks.
            m_Lock.gameObject.SetActive(false);
            // Runs after m_Model is assigned, since every builder reads m_Model.
            InitTextureAndTitle();
        }

        /// <summary>
        /// Sets the shared background and title, then picks the builder by moduleId. An id that
        /// matches no case gets only the background, title and hidden reward tip.
        /// </summary>
        private void InitTextureAndTitle()
        {
            m_Bg.m_isMakePixelPerfect = false;
            // The background texture is loaded from the "ArenaPlayMethodDatu/" folder plus the
            // model's bgPath; pixel-perfect resizing is turned off first so the loaded texture
            // keeps the widget's size.
            m_Bg.ResourcePath = "ArenaPlayMethodDatu/" + (m_Model.bgPath);
            m_MethodName.spriteName = m_Model.namePaht;
            // Reset before dispatch so only a builder that re-inits this tip and calls
            // UpdateRedTip can show it.
            m_redTipReward.HideTip();
            // Each case pairs a builder with any fixed red-dot or double-reward setup for that
            // mode; cases 201–212 and the 40000/50000 ids must match the ids OnClick and
            // OnClickWorldBossRule switch on.
            switch (m_Model.moduleId)
            {
                // Convoy: the builder also starts a one-second-style repeating timer for the buff
                // line (see InitConvoy).
                case 201:
                    InitConvoy();
                    UICommon.CreatDoubleRewardTip(ShowDoubleRewardsType.Convey, m_widgetDoubleRewardTip);
                    break;
                case 202:
                    InitARENA();
                    UICommon.CreatDoubleRewardTip(ShowDoubleRewardsType.PvpDailyRank, m_widgetDoubleRewardTip);
                    break;
                case 203:
                    InitDestroy_The_Enemy();
                    UICommon.CreatDoubleRewardTip(ShowDoubleRewardsType.DestroyEnemyHome, m_widgetDoubleRewardTip);
                    break;
                case 204:
                    // State war has no red dot here, so it is hidden before the builder runs; the
                    // same applies to hero story, field boss, experience, Wulin, dragon treasure
                    // and both Kuafu modes.
                    m_redTip.HideTip();
                    InitState_War();
                    break;
                case 205:
                    m_redTip.HideTip();
                    InitHero_story();
                    break;
                // World boss is the only mode whose builder inits m_redTip from a manager's state
                // instead of from ShowData.
                case 206:
                    InitWorldBoss();
                    break;
                case 207:
                    m_redTip.HideTip();
                    InitOutskirts_boss();
                    UICommon.CreatDoubleRewardTip(ShowDoubleRewardsType.FieldBoss, m_widgetDoubleRewardTip);
                    break;
                case 208:
                    InitBREAK_THROUGH();
                    UICommon.CreatDoubleRewardTip(ShowDoubleRewardsType.BreakThroughDailyRank, m_widgetDoubleRewardTip);
                    break;
                case 209:
                    m_redTip.HideTip();
                    InitExperience();
                    break;
                case 210:
                    InitTeam_Copy();
                    break;
                case 212:
                    InitCirculationTask();
                    break;
                case 40003:
                    m_redTip.HideTip();
                    InitWulingZhenBa();
                    break;
                case 40005:
                    m_redTip.HideTip();
                    InitDragonTreasure();
                    break;
                case 50001:
                    m_redTip.HideTip();
                    InitKuafuRegion();
                    break;
                case 50002:
                    m_redTip.HideTip();
                    InitKuafuGlobal();
                    break;
            }
            // Whatever branch ran, the lock object ends hidden here, after the per-mode builder
            // has set it from its unlock check.
            m_Lock.gameObject.SetActive(false);
        }

        /// <summary>
        /// Copies both red-dot states from a cached activity entry: each tip is shown only when its
        /// state is exactly TipRedState.Show, and hidden for any other value.
        /// </summary>
        private void UpdateRedTip(PlayMethodUseInfo d)
        {
            if (d.GetTipRedState() == TipRedState.Show)
            {
                m_redTip.ShowTip();
            }
            else
            {
                m_redTip.HideTip();
            }
            if (d.GetTipRedRewardState() == TipRedState.Show)
            {
                m_redTipReward.ShowTip();
            }
            else
            {
                m_redTipReward.HideTip();
            }
        }


        #region method
        /// <summary>
        /// Builds the convoy card. Rewards come from the play-method reward table by m_Model.id.
        /// The stage line shows remaining uses, a no-count message, an empty string if ShowData has
        /// no convoy entry, or the unlock condition text if locked.
        /// </summary>
        void InitConvoy()
        {
            m_redTip.Init(TipRedShowType.Husongjunxu);
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            // Lock visibility mirrors the unlock check; the same call later picks the stage text.
            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.convoy));

            //Goods
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                // Each reward becomes an item icon parented under the grid. It is scaled to 0.55
                // and given a goods tooltip and UIDragScrollView, so dragging on an icon still
                // scrolls the list.
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            // Locked convoy shows a fixed condition text rather than the level requirement that
            // most other modes use.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.convoy))
            {
                if (PlayMethodManager.Instance.ShowData.ContainsKey(201))
                {
                    PlayMethodConvoyimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodConvoyimpleInfo;
                    if (d.leftUseCount > 0)
                    {
                        // Example: leftUseCount 3 gives m_yellow + the "leftCount" text +
                        // "：[-][64e181]3[-]", a yellow label followed by a green count.
                        m_MethodStage.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "leftCount") + "：[-][64e181]" + d.leftUseCount + "[-]";
                    }
                    else
                    {
                        m_MethodStage.text = m_red + LanguageManager.Instance.GetText("Playmethod", "nobattlecount") + "[-]";
                    }
                    // The buff line is cleared once the skill time has ended, otherwise it shows
                    // the "officialkill" label and KingSkillDecs.
                    if (d.IskingSkillTimeEnd)
                    {
                        m_buffLeftTime.text = string.Empty;
                    }
                    else
                    {
                        m_buffLeftTime.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "officialkill") + " [-][63cdff]" + d.KingSkillDecs + "[-]";
                    }
                    // Red dots are refreshed only when a convoy entry exists; otherwise they keep
                    // whatever state they had.
                    UpdateRedTip(d);
                }
                else
                {
                    m_MethodStage.text = (string.Empty);
                }
            }
            else
            {
                m_MethodStage.text = LanguageManager.Instance.GetText("Playmethod", "convoyCondition");
            }
            // The timer is created once per cell; a second Init reuses the running timer instead
            // of stacking another callback.
            if (m_convoyTimeId == 0)
                m_convoyTimeId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateConvoyTime, true, false, true);
        }
        /// <summary>
        /// Timer callback for convoy; it only redraws the buff line, so the remaining-use count on
        /// the stage line stays as InitConvoy set it. The string argument is not used.
        /// </summary>
        private void UpdateConvoyTime(string a = "")
        {
            // Skips the tick entirely while ShowData has no convoy entry, leaving the buff text
            // unchanged.
            if (PlayMethodManager.Instance.ShowData.ContainsKey(201))
            {
                PlayMethodConvoyimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodConvoyimpleInfo;
                if (d.IskingSkillTimeEnd)
                {
                    m_buffLeftTime.text = string.Empty;
                }
                else
                {
                    m_buffLeftTime.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "officialkill") + " [-][63cdff]" + d.KingSkillDecs + "[-]";
                }
            }
        }
        /// <summary>
        /// Builds the arena card. It uses the same reward grid and stage logic as convoy, with a
        /// third case: with no uses left, a purchasable count shows the "canbuy" text before
        /// falling back to the no-count message.
        /// </summary>
        void InitARENA()
        {
            m_redTip.Init(TipRedShowType.Arena);
            // Arena is one of two modes that use the reward red dot, filled by UpdateRedTip below.
            m_redTipReward.Init(TipRedShowType.ArenaReward);
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.ARENA));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }

            // 竞技查询
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.ARENA))
            {
                if (PlayMethodManager.Instance.ShowData.ContainsKey(202))
                {
                    PlayMethodArenaSimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodArenaSimpleInfo;
                    if (d.leftUseCount > 0)
                    {
                        m_MethodStage.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "leftCount") + "：[-][64e181]" + d.leftUseCount + "[-]";
                    }
                    else if (d.IsCanBuy)
                    {
                        m_MethodStage.text = m_blue + LanguageManager.Instance.GetText("Playmethod", "canbuy") + " [-]";
                    }
                    else
                    {
                        m_MethodStage.text = m_red + LanguageManager.Instance.GetText("Playmethod", "nobattlecount") + "[-]";
                    }
                    UpdateRedTip(d);
                }
                else
                {
                    m_MethodStage.text = (string.Empty);
                }
            }
            else
            {
                // When locked, the stage line shows the level required by the module table for
                // ARENA.
                int lv = DictDataManager.Instance.dictModule.GetModel((int)DictModuleEnum.ARENA).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }
        }
        /// <summary>
        /// Builds the destroy-enemy card: the remaining-use count or a no-count message, red dots
        /// from the cached entry, or the level requirement when locked.
        /// </summary>
        void InitDestroy_The_Enemy()
        {
            m_redTip.Init(TipRedShowType.Pohuaidiying);
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.Destroy_The_Enemy));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.Destroy_The_Enemy))
            {
                if (PlayMethodManager.Instance.ShowData.ContainsKey(203))
                {
                    PlayMethodDestroyEnemySimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodDestroyEnemySimpleInfo;
                    if (d.leftUseCount > 0)
                    {
                        m_MethodStage.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "leftCount") + "：[-][64e181]" + d.leftUseCount + "[-]";
                    }
                    else
                    {
                        m_MethodStage.text = m_red + LanguageManager.Instance.GetText("Playmethod", "nobattlecount") + "[-]";
                    }

                    UpdateRedTip(d);
                }
                else
                {
                    m_MethodStage.text = string.Empty;
                }
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel((int)DictModuleEnum.Destroy_The_Enemy).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }
        }
        /// <summary>
        /// Builds the world boss card. The stage line comes from WorldBossManager's stage rather
        /// than ShowData, and the red dot comes from WorldBossManager's own tip state.
        /// </summary>
        void InitWorldBoss()
        {
            // Only this builder activates the rule button in this class; nothing here hides it
            // again.
            m_WorldBossRuleBtn.gameObject.SetActive(true);
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.World_BOSS));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.World_BOSS))
            {
                // A stage not listed below leaves m_MethodStage untouched.
                switch (WorldBossManager.Instance.WorldBossStage)
                {
                    case WorldBossState.HaveNotOpen:
                        // The "wolrdbossStartTime" text is a format string whose {0} receives
                        // nameValue from world boss config row 3, wrapped in m_red; row 3 must
                        // exist in that dictionary.
                        m_MethodStage.text = string.Format(m_yellow + LanguageManager.Instance.GetText("Playmethod", "wolrdbossStartTime") + "[-]", m_red + DictDataManager.Instance.dictWorldBossConfig.Dict[3].nameValue + "[-]");
                        break;
                    case WorldBossState.HaveOpen:
                        m_MethodStage.text = (m_blue + LanguageManager.Instance.GetText("Playmethod", "worldbossStart") + "[-]");
                        break;
                    // No boss and dead boss fall through to the same start-time text as
                    // not-yet-open.
                    case WorldBossState.HaveNotBoss:
                    case WorldBossState.HaveDie:
                        m_MethodStage.text = string.Format(m_yellow + LanguageManager.Instance.GetText("Playmethod", "wolrdbossStartTime") + "[-]", m_red + DictDataManager.Instance.dictWorldBossConfig.Dict[3].nameValue + "[-]");
                        break;
                }
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel(206).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }

            // The red dot is set even when the module is locked, after the stage text.
            m_redTip.Init(TipRedShowType.WorldBoss);
            if (WorldBossManager.Instance.GetTipRedState() == TipRedState.Show)
            {
                m_redTip.ShowTip();
            }
            else
            {
                m_redTip.HideTip();
            }
        }
        /// <summary>
        /// Builds the field-boss card: an all-day-open message when unlocked, otherwise the level
        /// requirement. It also drives the double-reward countdown.
        /// </summary>
        void InitOutskirts_boss()
        {
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.Outskirts_boss));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.Outskirts_boss))
            {
                m_MethodStage.text = m_green + LanguageManager.Instance.GetText("Playmethod", "alldayOpen") + "[-]";
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel(207).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }

            // Draws the countdown immediately, since the timer's first tick would otherwise leave
            // it stale until it fires.
            RefreshTime(string.Empty);
            // Like the Wulin timer, this is guarded so a second Init on the same cell does not
            // start another timer.
            if (m_YewaiBossTimerId == 0)
                m_YewaiBossTimerId = TimerFactory.GetInstance().CreateAndStart(1000, RefreshTime, true, false, true);
        }

        /// <summary>
        /// Writes the level-requirement stage text. The "nolv" text is a format string whose {0}
        /// gets the level in m_red. For level 30 that is m_red + "30" + the "lv" unit text + "[-]".
        /// </summary>
        private void RefreshMethodStageLevelLimit(int level)
        {
            m_MethodStage.text = string.Format(m_yellow + LanguageManager.Instance.GetText("Playmethod", "nolv") + "[-]", m_red + level + LanguageManager.Instance.GetText("Playmethod", "lv") + "[-]");
            // For the _YN language type the unit text is dropped and only the number is inserted,
            // so the first assignment is overwritten.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
            {
                m_MethodStage.text = string.Format(m_yellow + LanguageManager.Instance.GetText("Playmethod", "nolv") + "[-]", m_red + level + "[-]");
            }
        }
        /// <summary>
        /// Stops every timer this cell may have started, so no callback writes to labels on a
        /// destroyed object; ids go back to 0 so the guards in the builders stay consistent.
        /// </summary>
        void OnDestroy()
        {
            if (m_YewaiBossTimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_YewaiBossTimerId);
                m_YewaiBossTimerId = 0;
            }
            if (m_convoyTimeId != 0)
            {
                TimerFactory.GetInstance().Remove(m_convoyTimeId);
                m_convoyTimeId = 0;
            }
            if (m_WulingZhenBaTime != 0)
            {
                TimerFactory.GetInstance().Remove(m_WulingZhenBaTime);
                m_WulingZhenBaTime = 0;
            }
        }
        /// <summary>
        /// Field-boss timer callback: shows the countdown while YeWaiBossManager reports a
        /// non-empty time text, hides it otherwise. The string argument is not used.
        /// </summary>
        void RefreshTime(string s)
        {
            string time = YeWaiBossManager.Instance.DouleRewardTimeDecs;
            if (time != string.Empty)
            {
                // The activeSelf checks avoid calling SetActive every tick when the state has not
                // changed.
                if (!m_YewaiBossDoubleTimeGm.gameObject.activeSelf)
                {
                    m_YewaiBossDoubleTimeGm.gameObject.SetActive(true);
                }
                m_YewaiBossDoubleTimeDecs.text = LanguageManager.Instance.GetText("yewaiboss", "doubleReward") + " " + time;
            }
            else
            {
                if (m_YewaiBossDoubleTimeGm.gameObject.activeSelf)
                {
                    m_YewaiBossDoubleTimeGm.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Builds the break-through card: the stage line says whether the player is in battle,
        /// using the blue or green tag. Both red dots come from the cached entry.
        /// </summary>
        void InitBREAK_THROUGH()
        {

            m_redTip.Init(TipRedShowType.FourHoles);
            m_redTipReward.Init(TipRedShowType.FourHolesReward);
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.BREAK_THROUGH));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.BREAK_THROUGH))
            {
                if (PlayMethodManager.Instance.ShowData.ContainsKey(208))
                {
                    PlayMethodBREAKTHROUGHSimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodBREAKTHROUGHSimpleInfo;
                    if (d.IsBattle)
                    {
                        m_MethodStage.text = m_blue + LanguageManager.Instance.GetText("Playmethod", "battle") + "[-]";
                    }
                    else
                    {
                        m_MethodStage.text = m_green + LanguageManager.Instance.GetText("Playmethod", "nobattle") + "[-]";
                    }
                    UpdateRedTip(d);
                }
                else
                {
                    m_MethodStage.text = (string.Empty);
                }
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel(208).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }
        }
        /// <summary>
        /// Builds the team-copy card. It uses the "rewardCount" label instead of "leftCount", and a
        /// purchasable fallback like arena. It inits m_redTip but does not call UpdateRedTip, so
        /// the tip keeps its state after Init.
        /// </summary>
        void InitTeam_Copy()
        {
            m_redTip.Init(TipRedShowType.TeamCopy);
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.Team_Copy));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.Team_Copy))
            {
                if (PlayMethodManager.Instance.ShowData.ContainsKey(210))
                {
                    PlayMethodTeamCopySimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodTeamCopySimpleInfo;
                    if (d.leftUseCount > 0)
                    {
                        m_MethodStage.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "rewardCount") + "：[-][64e181]" + d.leftUseCount + "[-]";
                    }
                    else if (d.IsCanBuy)
                    {
                        m_MethodStage.text = m_blue + LanguageManager.Instance.GetText("Playmethod", "canbuy") + " [-]";
                    }
                    else
                    {
                        m_MethodStage.text = m_red + LanguageManager.Instance.GetText("Playmethod", "nobattlecount") + "[-]";
                    }
                }
                else
                {
                    m_MethodStage.text = (string.Empty);
                }
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel(210).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);

            }
        }
        /// <summary>
        /// Experience shows only description and rewards. The stage line is cleared whether or not
        /// the module is unlocked, and no red dot is used.
        /// </summary>
        void InitExperience()
        {
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.Experience));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }


            m_MethodStage.text = string.Empty;
        }

        /// <summary>
        /// Builds the ring-task card. The cached entry is read by m_Id before the unlock check, and
        /// its leftUseCount is shown with the "rewardCount" label when unlocked.
        /// </summary>
        private void InitCirculationTask()
        {
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            // Unlike most other builders there is no ContainsKey check before this read.
            PlayMethodCirculationTaskSimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodCirculationTaskSimpleInfo;

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.Ring_Task));
            foreach (Reward reward in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(reward);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.Ring_Task))
            {
                m_MethodStage.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "rewardCount") + "：[-][64e181]" + d.leftUseCount + "[-]";
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel(212).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }
        }

        /// <summary>
        /// Builds the state-war card: the remaining-use count or a no-count message when unlocked,
        /// the level requirement otherwise; no red-dot update.
        /// </summary>
        void InitState_War()
        {
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.State_War));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.State_War))
            {
                if (PlayMethodManager.Instance.ShowData.ContainsKey(204))
                {
                    PlayMethodStateWarSimpleInfo d = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodStateWarSimpleInfo;
                    if (d.leftUseCount > 0)
                    {
                        m_MethodStage.text = m_yellow + LanguageManager.Instance.GetText("Playmethod", "leftCount") + "：[-][64e181]" + d.leftUseCount + "[-]";
                    }
                    else
                    {
                        m_MethodStage.text = m_red + LanguageManager.Instance.GetText("Playmethod", "nobattlecount") + "[-]";
                    }
                }
                else
                {
                    m_MethodStage.text = (string.Empty);
                }
            }
            else
            {
                int lv = DictDataManager.Instance.dictModule.GetModel(204).needPlayerLevel;
                RefreshMethodStageLevelLimit(lv);
            }
        }
        /// <summary>
        /// Hero story shows description and rewards only; the stage line is always cleared.
        /// </summary>
        void InitHero_story()
        {
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);

            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.Hero_story));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }

            m_MethodStage.text = string.Empty;
        }

        /// <summary>
        /// Builds the Wulin card. Its stage text is written entirely by RefreshWuLingZhengBaTime,
        /// once now and then on each timer tick, so the unlock handling lives there.
        /// </summary>
        private void InitWulingZhenBa()
        {
            m_Decs.text = m_Model.methodDecs;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.WULIN_ZHENBA));
            foreach (Reward d in DictDataManager.Instance.dictPlayMethod.GetRewardsByid(m_Model.id))
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }

            // Immediate draw so the stage text is correct before the first tick.
            RefreshWuLingZhengBaTime(string.Empty);
            if (m_WulingZhenBaTime == 0)
            {
                m_WulingZhenBaTime = TimerFactory.GetInstance().CreateAndStart(1000, RefreshWuLingZhengBaTime, true, false, true);
            }
        }

        /// <summary>
        /// Builds the dragon-treasure card from its cached entry: the stage line is the entry's
        /// TimeDesc and the rewards come from the entry, not from the play-method reward table.
        /// </summary>
        private void InitDragonTreasure()
        {
            // Read without a ContainsKey check; the result of the as-cast is dereferenced
            // directly.
            PlayMethodDragonTreasureSimpleInfo info = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodDragonTreasureSimpleInfo;

            m_Decs.text = m_Model.methodDecs;
            m_MethodStage.text = info.TimeDesc;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.DRAGON_TREASURE));
            foreach (Reward d in info.Rewards)
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
        }

        /// <summary>
        /// Builds the cross-region card from its cached entry. If the entry is missing or not of
        /// the expected type, the method returns early and leaves the previous description, stage
        /// text, grid and lock as they were.
        /// </summary>
        private void InitKuafuRegion()
        {
            if (!PlayMethodManager.Instance.ShowData.ContainsKey(m_Id))
                return;
            PlayMethodKuafuRegionSimpleInfo info = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodKuafuRegionSimpleInfo;
            if (info == null)
                return;
            m_Decs.text = m_Model.methodDecs;
            m_MethodStage.text = info.TimeDesc;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.KUAFU_REGION));
            foreach (Reward d in info.Rewards)
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
        }

        /// <summary>
        /// Same as InitKuafuRegion but for the global cached entry and the KUAFU_GLOBAL unlock.
        /// </summary>
        private void InitKuafuGlobal()
        {
            if (!PlayMethodManager.Instance.ShowData.ContainsKey(m_Id))
                return;
            PlayMethodKuafuGlobalSimpleInfo info = PlayMethodManager.Instance.ShowData[m_Id] as PlayMethodKuafuGlobalSimpleInfo;
            if (info == null)
                return;
            m_Decs.text = m_Model.methodDecs;
            m_MethodStage.text = info.TimeDesc;
            UITools.CleanParentChlid(m_GoodsGrid.gameObject);
            m_Lock.gameObject.SetActive(!ModuleManager.Instance.IsUnlock(DictModuleEnum.KUAFU_GLOBAL));
            foreach (Reward d in info.Rewards)
            {
                var item = IconFact.CreateItemIcon(d);
                UITools.AddChild(item.gameObject, m_GoodsGrid.gameObject);
                item.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
                item.SetShowGoodsTip();
                item.gameObject.AddComponent<UIDragScrollView>();
            }
        }

        /// <summary>
        /// Wulin timer callback: while unlocked it shows the activity time during the event, or a
        /// not-begun message before it; when locked it shows a generic module-locked text instead
        /// of a level. The string argument is not used.
        /// </summary>
        private void RefreshWuLingZhengBaTime(string s)
        {
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.WULIN_ZHENBA))
            {
                if (ChampionsManager.Instance.ChampionIsBegin)
                {
                    m_MethodStage.text = LanguageManager.Instance.GetText("union", "activityTime") + ChampionsManager.Instance.ChampionTimeDecs;
                }
                else
                {
                    m_MethodStage.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "nobegin");
                }
            }
            else
            {
                m_MethodStage.text = LanguageManager.Instance.GetText("common", "noModule");
            }
        }
        #endregion

        /// <summary>
        /// ContextMenu lets this be run from the component's menu in the Unity editor. It needs a
        /// UIButton on this object and a parent transform, otherwise it throws.
        /// </summary>
        [ContextMenu("SetOnClcikAni")]
        public void SetOnClcikAni()
        {
            UIButton btn = gameObject.GetComponent<UIButton>();
            // Button press tweens are applied to the parent object instead of the cell itself.
            btn.tweenTarget = gameObject.transform.parent.gameObject;
        }

        /// <summary>
        /// Routes a click to the page opener for this card's moduleId; experience (209) and unknown
        /// ids do nothing.
        /// </summary>
        public void OnClick()
        {
            switch (m_Model.moduleId)
            {
                case 201:
                    OpenTruck();
                    break;
                case 202:
                    OpenArenaPlayerMethod();
                    break;
                case 203:
                    OpenDamage();
                    break;
                case 204:
                    OpenStateWarMethod();
                    break;
                case 205:
                    OpenHeroStoryMethod();
                    break;
                case 206:
                    OpenWorldBossMethod();
                    break;
                case 207:
                    OpenYeWaiBossMethod();
                    break;
                case 208:
                    OpenSiDiFaDongMethod();
                    break;
                case 209:
                    break;
                case 210:
                    OpenTeamFuben();
                    break;
                case 212:
                    OpenctCirclationTaskPage();
                    break;
                case 40003:
                    OpenWuLingZhengBaPage();
                    break;
                case 40005:
                    OpenDragonTreasurePage();
                    break;
                case 50001:
                    OpenKuafuRegionWeekPage();
                    break;
                case 50002:
                    OpenKuafuGlobalWeekPage();
                    break;
            }
        }

        /// <summary>
        /// Each opener first calls IsUnlockAttention and opens nothing when it returns false. The
        /// static ones can be called without a cell.
        /// </summary>
        public static void OpenWuLingZhengBaPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.WULIN_ZHENBA))
            {
                UIZhengBaMainPage.CreateZhengbaMainPage();
            }
        }

        public void OpenDragonTreasurePage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.DRAGON_TREASURE))
            {
                UIDragonTreasurePage.OpenDragonTreasurePage();
            }
        }

        /// <summary>
        /// Opens the cross-server page only during the region week; outside it a popup with the
        /// "notInRegionTime" text is shown instead.
        /// </summary>
        public void OpenKuafuRegionWeekPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.KUAFU_REGION))
            {
                if (KuaFuManager.Instance.IsInKuafuRegionWeek())
                {
                    UIKuafuMainPage.OpenKuafuMainPage(NeedUpType.NONE);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Kuafu", "notInRegionTime"));
                }
            }
        }

        /// <summary>
        /// Same gate as the region opener but for the global week; both open the same Kuafu main
        /// page with NeedUpType.NONE.
        /// </summary>
        public void OpenKuafuGlobalWeekPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.KUAFU_GLOBAL))
            {
                if (KuaFuManager.Instance.IsInKuafuGlobalWeek())
                {
                    UIKuafuMainPage.OpenKuafuMainPage(NeedUpType.NONE);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Kuafu", "notInGlobalTime"));
                }
            }
        }

        /// <summary>
        /// If the player is in a team and the quit-team suggestion has not yet been shown, the box
        /// is shown and this method returns. Its callback re-runs this method from the top, which
        /// passes the check only once that team or once-shown state has changed.
        /// </summary>
        public static void OpenArenaPlayerMethod()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.ARENA))
            {
                if (TeamManager.Instance.IsInTeam && !BoxManager.intance.QuitTeamTipOpenedOnce)
                {
                    BoxManager.intance.CreateTeamQuitSuggestBox(() =>
                    {
                        OpenArenaPlayerMethod();
                    });
                    return;
                }
                // The arena page is reached by asking the server for data rather than opening a
                // page directly.
                UIArenaMainPage.SendServerGetData();
            }
        }

        /// <summary>
        /// Opens directly, with no IsUnlockAttention gate here.
        /// </summary>
        public static void OpenYeWaiBossMethod()
        {
            UIYewaiBossPage.CreatYeWaiBossPage();
        }

        /// <summary>
        /// Team copy opens the team list page rather than a copy page.
        /// </summary>
        public static void OpenTeamFuben()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Team_Copy))
            {                 
                UIPageNeedOpenManager.OpenTeamListPage();
            }
        }

        /// <summary>
        /// Convoy and destroy-enemy open pages by resource path through UIPageManager with an empty
        /// argument string.
        /// </summary>
        public static void OpenTruck()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.convoy))
            {
                UIPageManager.Instance.OpenPage("TruckAndDamage/UITruckPage", string.Empty, true);
            }
        }
        public static void OpenDamage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Destroy_The_Enemy))
            {
                UIPageManager.Instance.OpenPage("TruckAndDamage/UIDamagePage", string.Empty, true);
            }
        }

        public static void OpenSiDiFaDongMethod()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.BREAK_THROUGH))
            {
                UIFourHolesMainPage.OpenBreakThroughMainPage();
            }
        }

        public static void OpenHeroStoryMethod()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Hero_story))
            {
                UIPageManager.Instance.OpenPage("HeroBiography/HeroBiographyChapterPage", string.Empty, true);
            }
        }

        /// <summary>
        /// State war requires the unlock check, then a Jin or Qi country; other countries get the
        /// "nocountry" popup. The team-quit suggestion applies before the page opens.
        /// </summary>
        public static void OpenStateWarMethod()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.State_War))
            {
                if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin || UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                {
                    if (TeamManager.Instance.IsInTeam && !BoxManager.intance.QuitTeamTipOpenedOnce)
                    {
                        BoxManager.intance.CreateTeamQuitSuggestBox(() =>
                        {
                            OpenStateWarMethod();
                        });
                        return;
                    }
                    UIPageManager.Instance.OpenPage("StateWar/UIStateWarPage", string.Empty, true);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "nocountry"));
                }
            }
        }

        public static void OpenctCirclationTaskPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Ring_Task))
            {
                UIPageManager.Instance.OpenPage("RingTask/UIRingTaskPage", string.Empty, true);
            }
        }

        /// <summary>
        /// World boss requires the unlock check and a country other than Liang or ZhongLi. Each
        /// boss stage then gets its own popup, and only the open stage offers entry through a
        /// confirm box.
        /// </summary>
        public static void OpenWorldBossMethod()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.World_BOSS))
            {
                if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType != DictCountryEnum.Liang
                    && UserManager.Instance.CurPlayer.MyCountryInfo.CountryType != DictCountryEnum.ZhongLi)
                {
                    switch (WorldBossManager.Instance.WorldBossStage)
                    {
                        case WorldBossState.HaveNotOpen:
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldboss", "noactive"));
                            break;
                        case WorldBossState.HaveOpen:
                            string surebtn = LanguageManager.Instance.GetText("common", "GoSpace");
                            string cancleBtn = LanguageManager.Instance.GetText("common", "cancel");
                            string title = LanguageManager.Instance.GetText("common", "notice");
                            string msg = LanguageManager.Instance.GetText("worldboss","noticeskill");

                            // The confirm box's result goes to WorldBossNoticeCallBack; entry
                            // happens only if the player confirms.
                            BoxManager.intance.CreateTextTipWithTitle(surebtn, cancleBtn, title, msg, WorldBossNoticeCallBack
                            , false);
                            break;
                        case WorldBossState.HaveNotBoss:
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldboss", "worldbossIsDie"));
                            break;
                        case WorldBossState.HaveDie:
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldboss", "activeprepare"));
                            break;
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "nocountry"));
                }
            }
        }

        /// <summary>
        /// On confirm, applies the same team-quit suggestion as the arena opener before entering
        /// the battle. The retry callback passes true so it goes straight back to this check;
        /// cancel does nothing.
        /// </summary>
        private static void WorldBossNoticeCallBack(bool isyes)
        {
            if (isyes)
            {
                if (TeamManager.Instance.IsInTeam && !BoxManager.intance.QuitTeamTipOpenedOnce)
                {
                    BoxManager.intance.CreateTeamQuitSuggestBox(() =>
                    {
                        WorldBossNoticeCallBack(true);
                    });
                    return;
                }
                WorldBossManager.Instance.EnterWorldBossBattle();
            }
        }

        /// <summary>
        /// Opens the rules for this card: most modes use the shared rule box with a "type="
        /// argument naming the mode, and Wulin has its own rule page. Unknown ids only log.
        /// </summary>
        public void OnClickWorldBossRule()
        {
            // Logs the module id before dispatch; string.Format with no placeholders returns the
            // id text unchanged.
            LogFact.Inst().LogMsg(string.Format(m_Model.moduleId.ToString()));
            switch (m_Model.moduleId)
            {
                case 201:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=convey", true);
                    break;
                case 202:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=arena", true);
                    break;
                case 203:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=destroyEnemy", true);
                    break;
                case 204:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=stateWar", true);
                    break;
                case 205:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=heroStory", true);
                    break;
                case 206:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=worldboss", true);
                    break;
                case 207:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=yewaiBoss", true);
                    break;
                case 208:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=breakThrough", true);
                    break;
                case 209:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=experience", true);
                    break;
                case 210:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=teamCopy", true);
                    break;
                case 212:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=ringTask", true);
                    break;
                // Wulin is the one mode whose rules use a dedicated page instead of the shared
                // rule box.
                case 40003:
                    UIChampionRulesPage.OpenChampionRulePage();
                    break;
                case 40005:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=dragonTreasure", true);
                    break;
                case 50001:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=KuafuRegion", true);
                    break;
                case 50002:
                    UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=KuafuGlobal", true);
                    break;
            }
        }
    }
}
