/*
 * Holds one pending page jump, plus key/value options parsed from a link string, in a lazily
 * created singleton. Callers queue a jump with SetNeedToPageData (a type, optional int arguments
 * and a push-pay flag). JumpToPage later dispatches on the type to one of the static Open helpers,
 * which open pages through UIPageManager with parameter strings, and then resets the pending jump
 * so it runs once. Returning from battle takes two steps: SetFubenBattleBackData(false, type)
 * remembers the return type and backs up the page stack, and a later FubenBack jump restores it
 * through BattleBackFubenBattlePage. IsCanOpenCopyBattle gates copy battles and pops a message
 * naming the first unmet requirement.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace CysaVel.UI
{
/// <summary>
/// 需要跳转页面的数据
/// </summary>
public class NeedToPageData
{
    /// <summary>
    /// NONE makes JumpToPage open nothing.
    /// </summary>
    public NeedUpType type=NeedUpType.NONE;
    /// <summary>
    /// Extra arguments, which may be null. The hero-related jump types read element 0 as a hero id,
    /// so those types need a non-empty list.
    /// </summary>
    public List<int> datas;
    //添加string类型 必须新建类

    /// <summary>
    /// 打开页面是是否需要推送充值
    /// </summary>
    public bool isneedPushPay=false;
}

/// <summary>
/// 识别需要跳转页面。参数
/// </summary>
public class UIPageNeedOpenManager {

    /// <summary>
    /// Created by Instance on first use and cleared by Release; the next access after Release
    /// builds a fresh one with empty data.
    /// </summary>
    static UIPageNeedOpenManager m_instance;

    /// <summary>
    /// The single pending jump: SetNeedToPageData replaces it, and JumpToPage resets it after
    /// dispatch.
    /// </summary>
    private NeedToPageData m_OpenTypeData;

    Dictionary<string, string> m_guideopionstrings = new Dictionary<string, string>();

    /// <summary>
    /// Passed to Regex.Split as a pattern; '&amp;' has no special meaning there, so it splits like
    /// a plain separator.
    /// </summary>
    private readonly string m_optionsSpliteStr = "&";
    /// <summary>
    /// Set before entering a battle and read by the FubenBack jump, which then clears it to NONE.
    /// </summary>
    private BattleBackType m_BackType;

    #region 链接采集相关

    public static UIPageNeedOpenManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new UIPageNeedOpenManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    public static void Release()
    {
        if (m_instance!=null)
        {
            m_instance.Destory();
        }
        m_instance = null;
    }

    private void Init()
    {
       
        ResetData();
    }

    private void Destory()
    {
        m_guideopionstrings = null;
        m_OpenTypeData = null;
    }

    public NeedToPageData OpenTypeData
    {
        get { return m_OpenTypeData; }
    }

    public Dictionary<string, string> GuideOpionStrings
    {
        // Returns a copy, so changes made by the caller don't reach the stored options.
        get { return new Dictionary<string, string>(m_guideopionstrings); }
    }

    /// <summary>
    /// 解析字符串链接参数 &kv[2]璧&kv1=3
    /// </summary>
    /// <param name="o"></param>
    public void SetGuidPageData(string o)
    {
        // Each call replaces the earlier options rather than merging with them.
        m_guideopionstrings.Clear();

        // For example, "&a=1&b=2&c" splits into "", "a=1", "b=2" and "c". Only parts containing
        // '=' are kept, giving a→1 and b→2.
        string[] options = Regex.Split(o, m_optionsSpliteStr,
                                       RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
        foreach (string option in options)
        {
            if (option.Contains("="))
            {
                // Every '=' splits the text, but only the first two parts are used, so "k=v=w"
                // stores k→v. A repeated key keeps its last value.
                string[] keyandValue = option.Split('=');
                if (m_guideopionstrings.ContainsKey(keyandValue[0]))
                {
                    m_guideopionstrings[keyandValue[0]] =keyandValue[1];
                }
                else
                {
                    m_guideopionstrings.Add(keyandValue[0], keyandValue[1]);
                }
            }
        }
    }

    public void ReleaseGuidPageData()
    {
        m_guideopionstrings.Clear();
    }

    #endregion
    #region 页面跳转相关
    /// <summary>
    /// 设置页面工作数据
    /// </summary>
    /// <param name="type">跳转类型</param>
    /// <param name="datas">额外参数</param>
    /// <param name="isneedPushPlay">是否需要推送打开充值</param>
    public void SetNeedToPageData(NeedUpType type, List<int> datas = null, bool isneedPushPlay = false)
    {
        // A new object is made on each call, so nothing from the previous pending jump survives.
        // The datas list is kept by reference.
        NeedToPageData d = new NeedToPageData();
        d.datas = datas;
        d.type  = type;
        d.isneedPushPay = isneedPushPlay;
        m_OpenTypeData = d;
    }

    public void ResetData()
    {
        m_OpenTypeData = new NeedToPageData();
        m_OpenTypeData.type = NeedUpType.NONE;
        m_OpenTypeData.datas = null;
    }

    /// <summary>
    /// 页面跳转
    /// </summary>
    #endregion
    public void JumpToPage()
    {
        // Reads through Instance, which is the same object when this is called on the singleton.
        if(Instance.OpenTypeData!=null)
        {
            switch (Instance.OpenTypeData.type)
            {
                case NeedUpType.NONE:
                    break;
                case NeedUpType.GETHERO:
                    UIPageNeedOpenManager.OpenGetHeroPage();
                    break;
                // UPHERO passes a hero id when arguments exist and opens without one otherwise.
                // BreakHero, StarHero, Equip and HEROINFO read datas[0] without checking.
                case NeedUpType.UPHERO:
                    if (Instance.OpenTypeData.datas != null)
                       {
                           UIPageNeedOpenManager.OpenZhenRongMainPage(Instance.OpenTypeData.datas[0]);
                       }
                    else
                      {
                         UIPageNeedOpenManager.OpenZhenRongMainPage();
                      }   
                    break;
                case NeedUpType.UPSKILL:
                    UIPageNeedOpenManager.OpenSkillPage();
                    break;
                case NeedUpType.AREAN:
                    UIPageNeedOpenManager.OpenMethod(DictModuleEnum.ARENA);
                    break;
                case NeedUpType.BREAKTHROUGH:
                    UIPageNeedOpenManager.OpenMethod(DictModuleEnum.BREAK_THROUGH);
                    break;
                case NeedUpType.BreakHero:
                    UIPageNeedOpenManager.OpenBreakHero(Instance.OpenTypeData.datas[0]);
                    break;
                case NeedUpType.StarHero:
                    UIPageNeedOpenManager.OpenStarHero(Instance.OpenTypeData.datas[0]);
                    break;
                case NeedUpType.Equip:
                    UIPageNeedOpenManager.OpenEquip(Instance.OpenTypeData.datas[0]);
                    break;
                case NeedUpType.FubenBack:
                    // Uses the back type saved by SetFubenBattleBackData, then clears it so it
                    // can't apply to a later jump.
                    BattleBackFubenBattlePage(m_BackType);
                    m_BackType = BattleBackType.NONE;
                    break;
                case NeedUpType.HORSE:
                    UIPageNeedOpenManager.OpenRidePage();
                    break;
                case NeedUpType.HEROINFO:
                    UIPageNeedOpenManager.OpenZhenRongHeorInfoPage(Instance.OpenTypeData.datas[0]);
                    break;
                case NeedUpType.BIOGRAPHY:
                    UIPageNeedOpenManager.OpenMethod(DictModuleEnum.Hero_story);
                    break;
                case NeedUpType.Team:
                    UIPageNeedOpenManager.OpenTitlePage();
                    break;
                case NeedUpType.CHAMPIONS:
                    UIPageNeedOpenManager.OpenChampionsPage();
                    break;
                case NeedUpType.KuafuTianti:
                    UIPageNeedOpenManager.OpenKuafuTianti();
                    break;
                default:
                    LogFact.Inst().LogError("JumpToPage() NeedUpType:" + Instance.OpenTypeData.type);
                    break;
            }

            // Checked after the page opens, for every type including NONE.
            if (Instance.OpenTypeData.isneedPushPay)
            {
                PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.FubenFail);
            }
           
            // Clearing the pending jump keeps the next JumpToPage from repeating it.
            Instance.ResetData();
        }
        
        
    }

    /// <summary>
    /// 打开组队列表页面
    /// </summary>
    public static void OpenTeamListPage()
    {
        // 0 is passed when no team chapter is shown; for example, chapters with ids 12 and 13 give
        // "chapterid=12".
        int firstchapterID = 0;
        List<FubenChapter> chapters = FubenManager.Instance.GetShowChapters(FubenChapterEnum.TEAM);
        if (chapters.Count > 0)
        {
            firstchapterID = chapters[0].Id;
        }
        UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyPage", "chapterid=" + firstchapterID, true);
    }

    /// <summary>
    /// 打开排行榜页面
    /// </summary>
    /// <param name="type"></param>
    public static void OpenRankPage(int type)
    {
        // The int is cast directly to UIRankPage.ShowType.
        UIRankPage.CreatRankPage((UIRankPage.ShowType) type);
    }

    public static void OpenEquip(int heroid)
    {
        // Opens only while a pending jump carries arguments; the hero id itself comes from the
        // parameter. OpenBreakHero and OpenStarHero work the same way and differ only in the
        // NeedUpType value in the parameter string.
        if (Instance.OpenTypeData.datas!=null)
        {
            int ownHeroId = heroid;
            UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2&&NeedUpType=7&&heroid=" + ownHeroId, true);
        }
    }

    public static void OpenBreakHero(int heroid)
    {
        if (Instance.OpenTypeData.datas != null)
        {
            int ownHeroId = heroid;
            UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2&&NeedUpType=6&&heroid=" + ownHeroId, true); 
        }
    }

    public static void OpenStarHero(int heroid)
    {
        if (Instance.OpenTypeData.datas != null)
        {
            int ownHeroId = heroid;
             UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2&&NeedUpType=5&&heroid=" + ownHeroId, true);

        }
    }


    public static void OpenMethod(DictModuleEnum t)
    {
        // The page receives the module's numeric enum value.
        UIPageManager.Instance.OpenPage("PlayMethod/PlayMethodPage", "method=" + (int)t, true);
    }

    public static void OpenSkillPage()
    {
        UIPageManager.Instance.OpenPage("Skill/SkillPage", string.Empty, true);
    }
    
    public static void OpenRidePage()
    {
         UIPageManager.Instance.OpenPage("Ride/UIRidePage", string.Empty, true);
    }

    public static void OpenZhenRongMainPage(int heroid=0)
    {
        // 0 means no hero, and the heroid parameter is left out.
        if (heroid!=0)
        {
            
        UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2&&NeedUpType=1&&heroid=" + heroid, true);
        }
        else
        {
            UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2&&NeedUpType=1", true);
        }
        
    }

    public static void OpenZhenRongHeorInfoPage(int heroid)
    {
       
            UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2&&NeedUpType=8&&heroid=" + heroid, true);
        
    }



    public static void OpenGetHeroPage()
    {
        UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2", true);
    }

    /// <summary> 打开军团 </summary>
    public static void OpenTitlePage()
    {
        // Both modules must pass the unlock check; otherwise nothing opens and no message is shown
        // here.
        if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.WAR_TEAM) 
           && ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GRADE))
        {            
            UIPageManager.Instance.OpenPage("Title/TitlePage", string.Empty, true);
        }
    }

    /// <summary> 打开无双 </summary>
    public static void OpenChampionsPage()
    {
        PlayMethodCell.OpenWuLingZhengBaPage();
    }

    // 打开跨服天梯
    public static void OpenKuafuTianti () {
        // Opens only during a region or global cross-server week; otherwise a popup text is shown
        // instead.
        if(KuaFuManager.Instance.IsInKuafuRegionWeek() || KuaFuManager.Instance.IsInKuafuGlobalWeek()){
           UIKuafuMainPage.OpenKuafuMainPage(NeedUpType.KuafuTianti);
        }
        else{
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldboss", "avtiveOver"));
        }
    }

    /// <summary>
    /// 打开任务战斗
    /// </summary>
    /// <param name="copy"></param>
    public static void OpenTaskBattlePage(int copy)
    {
        // Task battles skip the module-unlock checks. On success the stack is backed up with TASK,
        // which BattleBackFubenBattlePage does not restore.
        if (UIPageNeedOpenManager.IsCanOpenCopyBattle(copy, false))
        {
            UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyBattlePage", "copyid=" + copy, true);
            //武将选择页面
            Instance.SetFubenBattleBackData(false, BattleBackType.TASK);
        }
    }

    /// <summary>
    /// 打开组队战斗
    /// </summary>
    /// <param name="copy"></param>
    public static void OpenSpeacialBattlePage(int copy)
    {
        // Runs the full checks, including module unlocks, and records SPECIAL so the stack is
        // restored after the battle.
        if (UIPageNeedOpenManager.IsCanOpenCopyBattle(copy))
        {
            UIPageManager.Instance.OpenPage("Fuben/UIFubenCopyBattlePage", "copyid=" + copy, true);
            //武将选择页面
            Instance.SetFubenBattleBackData(false, BattleBackType.SPECIAL);
        }
    }

    /// <summary>
    /// 当前条件下，是否可以跳转到对应副本挑战
    /// </summary>
    /// <returns></returns>
    public static bool IsCanOpenCopyBattle(int copyid, bool isModuleLimit=true)
    {
        // copyid must name an existing copy, because the result is used directly.
        FubenCopy copy = FubenManager.Instance.GetFubenCopy(copyid);

        //通过整体的模块验证和前置副本验证，是可以挑战该副本
        if (copy.IsUnlock(isModuleLimit) == true)
        {
            return true;
        }
        else
        {
            // A module failure returns false without a message.
            if (isModuleLimit)
            {
                //先验证模块解锁
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.FUBEN) == false)
                {
                    return false;
                }

                switch (copy.Type)
                {
                    case FubenChapterEnum.ELITER:
                        if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Elite_Copy) == false)
                        {
                            return false;
                        }
                        break;
                    case FubenChapterEnum.TEAM:
                        if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Team_Copy) == false)
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
            }


            //其次玩家等级验证
            if (UserManager.Instance.CurPlayerLevel < copy.GetUnlockPlayerLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "needPlayerLv") + copy.GetUnlockPlayerLevel());
                return false;
            }
            //前置副本验证
            List<int> prefubens = copy.GetUnlockPreFubenCopyId();
            // Ids with no copy are skipped; the first prior copy that isn't passed is named in the
            // message.
            foreach (int pref in prefubens)
            {
                FubenCopy preCopy = FubenManager.Instance.GetFubenCopy(pref);
                if (preCopy != null && preCopy.IsPass() == false)
                {
                    //验证不通过
                    string msgstr = string.Empty;

                    msgstr += LanguageManager.Instance.GetText("module", "pass");
                    msgstr += FubenCopy.GetCopySimpleDesc(pref);
                    msgstr += LanguageManager.Instance.GetText("module", "open");

                    BoxManager.intance.CreatPopMsgBox(msgstr);
                    return false;
                }
            }
            //前置任务验证
            List<int> taskids = copy.GetUnlockPreTaskId();
            // Any one finished task is enough: with tasks 10 and 11 and only 11 done, the check
            // passes. When none is done, the message names only the first task.
            if (taskids.Count > 0)
            {
                bool finished = false;

                for (int i = 0; i < taskids.Count; i++)
                {
                    if (TaskManager.Instance().isTaskFinished(taskids[i]) == true)
                    {
                        //该任务已经完成
                        finished = true;
                        break;
                    }
                }

                if (finished == false)
                {
                    //无法匹配任何任务类型->验证失败
                    string msgstr = string.Empty;

                    string strcolored = string.Empty;

                    DictTaskBase.Model model = DictDataManager.Instance.dictTaskBase.GetModel(taskids[0]);

                    if (model != null)
                    {
                        strcolored = TaskManager.Instance().GetColoredTypeStr(model.taskType);
                        strcolored += model.title;
                    }

                    string taskLimitFormat = LanguageManager.Instance.GetText("module", "taskLimit");

                    msgstr += string.Format(taskLimitFormat, strcolored);

                    BoxManager.intance.CreatPopMsgBox(msgstr);
                    return false;
                }
            }
            // All the explained checks passed, yet IsUnlock's verdict is returned again, so any
            // other condition still gives false, without a message.
            return copy.IsUnlock(isModuleLimit);
        } 
           
    }

    #region 战斗返回

    /// <summary>
    /// 需要战斗返回时需要设置的数据
    /// </summary>
    /// <param name="isBattle"></param>
    public void SetFubenBattleBackData(bool isBattle,BattleBackType t=BattleBackType.NONE)
    {
        // With isBattle true, this queues a FubenBack jump and ignores t. With false, it saves t
        // and backs up the page stack for BattleBackFubenBattlePage to restore.
        if (isBattle== true)
        {
            SetNeedToPageData(NeedUpType.FubenBack);
        }
        else
        {
           m_BackType = t;
           UIPageManager.Instance.BackUpStack();
        }
    }

    public static void BattleBackFubenBattlePage(BattleBackType t)
    {
        // Only SPECIAL and NORMAL restore the backed-up stack. Every type then calls
        // UIPopWindowPage.RealShow and reaches the FubenFail push-pay condition.
        switch (t)
        {
            case BattleBackType.NONE:
                break;
            case BattleBackType.TASK:
                break;
            case BattleBackType.SPECIAL:
            case BattleBackType.NORMAL:
                UIPageManager.Instance.RestoreStack();
                break;
            default:
                break;
        }            
        UIPopWindowPage.RealShow();
        

        PushPayManager.Instance.ReachCondition(DictPushPayConditionEnum.FubenFail);//通关失败推送
    }

    #endregion

    ///<summary>战斗返回类型</summary>
    public enum BattleBackType
    {
        NONE,

        /// <summary>常规副本战斗</summary>
        SPECIAL,

        /// <summary>有返回界面上限的战斗（如战报、特殊副本）</summary>
         NORMAL,

        /// <summary>进入任务页面战斗</summary>
         TASK
    }
}
}
