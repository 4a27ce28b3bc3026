/*
 * Fills one task row from a server task record and the task dictionaries, then routes its buttons.
 * InitData must run first: it stores the record and target type that OnGoClick and OnCommitClick
 * later read, shows Go or Commit by whether the first goal is achieved, writes a coloured title
 * with a progress count, and builds one icon plus count label per reward on the reward anchors.
 * OnGoClick maps the target type to a page or play-method opener, most of them gated by a module
 * unlock check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class TaskLine : MonoBehaviour
    {
        public UILabel m_labTitle;
        public UILabel m_labTarget;
        public UILabel m_labState;
        public GameObject m_btnGo;
        public GameObject m_btnCommit;
        public UILabel m_labGo;
        public UILabel m_labCommit;
        public UILabel m_labProgress;
        public UITextureWrap m_icon;
        /// <summary>
        /// Record from the last InitData call; OnCommitClick sends its taskId.
        /// </summary>
        public PB.TaskInfo m_data;
        public UITaskPage m_page;
        /// <summary>
        /// Target type of the task's first target, cast in InitData and switched on by OnGoClick;
        /// before InitData it holds the enum's zero value.
        /// </summary>
        private DictTaskTargetTypeEnum m_type;
        public List<UIWidget> m_rewardAnchors;

        public void InitData(PB.TaskInfo taskinfo)
        {
            m_data = taskinfo;            
            var taskModel = DictDataManager.Instance.dictTaskBase.GetModel(taskinfo.taskId);
            // Only the first target drives the description, the type used for navigation and the
            // needed count.
            var taskTarget = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskinfo.taskId);
            m_labTarget.text = taskTarget.desc;
            m_type = (DictTaskTargetTypeEnum)taskTarget.targetType;
            m_labGo.text = LanguageManager.Instance.GetText("common", "GoSpace");
            m_labCommit.text = LanguageManager.Instance.GetText("fuben", "get");
            m_labState.text = LanguageManager.Instance.GetText("common", "weidacheng");
            // An empty goal list is only logged; the row is then built as unfinished with zero
            // progress.
            if (taskinfo.goals.Count <= 0)
            {
                LogFact.Inst().LogError("TaskInfo Goals 数目 为 零,taskId=" + taskinfo.taskId);
            }
            // Only the first goal counts; the Count check keeps an empty list from throwing here.
            var hasFinish = taskinfo.goals.Count > 0 && taskinfo.goals[0].achieved;
                //判断是否完成
            m_btnCommit.SetActive(hasFinish); //完成的物体显示
            // Daily tasks show Go while unfinished and never the state label; achievements show
            // the state label while unfinished and never Go. Other task types leave both objects
            // as they were.
            if (taskinfo.type == PB.TaskInfo.TaskType.DAILY)
            {
                m_btnGo.SetActive(!hasFinish);
                m_labState.gameObject.SetActive(false);
            }
            else if (taskinfo.type == PB.TaskInfo.TaskType.ACHIEVEMENT)
            {
                m_labState.gameObject.SetActive(!hasFinish);
                m_btnGo.SetActive(false);
            }

            string progress = string.Empty;
            // Needed count comes from the first target's id, so it matches the goal read below.
            var needProgress = TaskManager.Instance().GetTaskTargetProgressNeedNum(taskTarget.taskTargetId);
            if (hasFinish)
            {
                // A finished task shows the needed count twice, e.g. need 5 gives (5/5), whatever
                // progress the goal stores.
                progress = "(" + needProgress + "/" + needProgress + ")";
            }
            else
            {
                int nowprogress = 0;
                // Progress is read only when more than one is needed, so an unfinished single-step
                // task shows (0/1) even if its goal holds a progress value; need 5 with progress 3
                // gives (3/5).
                if (needProgress > 1)
                {
                    nowprogress = taskinfo.goals.Count <= 0 ? 0 : taskinfo.goals[0].progress;
                }
                
                progress = "(" + nowprogress + "/" + needProgress + ")";
            }
            // NGUI colour tags tint the title and the progress text separately, with three spaces
            // between them.
            m_labTitle.text = "[e7d6a9]" + taskModel.title + "[-]" + "   " + "[5db2f9]" + progress + "[-]";

            var icon = DictDataManager.Instance.dictTaskIcon.GetModel(taskinfo.taskId);
            // Tasks with no icon entry keep whatever texture the icon already had.
            if (icon != null)
            {
                m_icon.ResourcePath = "TaskIcon/" + icon.iconName;
                m_icon.transform.localScale = new Vector3(0.96f, 0.96f, 0);
            }

            //奖励
            int index = 0;
            // Each found reward goes on its own anchor, so the anchor list needs at least as many
            // entries as found rewards.
            foreach (var rewardId in taskModel.rewards)
            {
                var anchor = m_rewardAnchors[index];
                var rewardModel = DictDataManager.Instance.dictTaskReward.GetModel(rewardId);
                // A missing reward entry is logged and skipped before index advances, so the next
                // found reward takes that anchor.
                if (rewardModel == null)
                {
                    LogFact.Inst().LogError("兄弟们  奖励是不是填错了找不到奖励"+rewardId);
                    continue;
                }
                // Class id 0 is drawn as a plain sprite named by UICommon.GetItemPath; any other
                // class gets a full item icon from IconFact.
                if (rewardModel.rewardClassId == 0)
                {
                    var economicObj = UITools.CreatObj("UI/Pages/Task/EconomicIcon");
                    var path = UICommon.GetItemPath(rewardModel.rewardClassId, rewardModel.rewardObjId);
                    economicObj.GetComponent<UISprite>().spriteName = path;
                    economicObj.GetComponent<UISprite>().MakePixelPerfect();
                    UITools.AddChildAutoDepth(economicObj, anchor);
                    economicObj.transform.localPosition = new Vector3(0, -3, 0);
                    economicObj.transform.localScale = new Vector3(0.9f , 0.9f, 0.9f);
					
                }
                else
                {
                    // The icon's own count is hidden because a separate count label is added
                    // below; the goods tip stays on.
                    var icona = IconFact.CreateRewardItemIcon(new Reward(rewardModel.rewardClassId, rewardModel.rewardObjId, rewardModel.rewardValNum));
                    icona.SetNumShow(false);
                    icona.SetShowGoodsTip();
                    UITools.AddChildAutoDepth(icona.gameObject, anchor);
                    icona.transform.localScale = Vector3.one * 0.4f;
                }
                var rewardNum = UITools.CreatObj("UI/Pages/Task/RewardNum");
                var rewardLb = rewardNum.GetComponent<UILabel>();
                // Class 0 rewards read as an added amount (+100), others as a quantity (x3).
                if (rewardModel.rewardClassId == 0)
                {
                    rewardLb.text = "+" + rewardModel.rewardValNum;
				}
                else
                {
                    rewardLb.text = "x" + rewardModel.rewardValNum;
                }
                UITools.AddChildAutoDepth(rewardNum, anchor);
                // Depth and font size are set after AddChildAutoDepth, so these fixed values are
                // the ones kept.
                rewardLb.depth = 10;
                rewardLb.fontSize = 22;
                rewardNum.transform.localPosition = new Vector3(24, -5, 0);
                index++;
            }
        }

        //前往
        public void OnGoClick()
        {
            //野外转镖跳转
            switch (m_type)
            {
                // Cases without a body, and types missing from the switch, do nothing. Play-method
                // targets open only when the PLAY_METHOD module check passes.
                case DictTaskTargetTypeEnum.TUNLIANG_COUNT:
                    // Truck escort also needs the player's country to be Jin or Qi, checked in
                    // OnClickTruck.
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        OnClickTruck();
                    break;
                //好友
                case DictTaskTargetTypeEnum.FRIEND_COUNT: break;

                //组队 
                case DictTaskTargetTypeEnum.TEAM_FUBEN_COUNT:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        PlayMethodCell.OpenTeamFuben();
                    break;
                //围剿BOSS
                case DictTaskTargetTypeEnum.COUNTRY_WAR_CONT_KILL: break;

                //杀敌排名
                case DictTaskTargetTypeEnum.WORLD_BOSS_RANK: break;
                //热血战场
                case DictTaskTargetTypeEnum.REXUE_COUNT:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        PlayMethodCell.OpenStateWarMethod();
                    break;
                //坐骑
                case DictTaskTargetTypeEnum.RIDE_LEVEL:
                case DictTaskTargetTypeEnum.RIDE_QUALITY: break;
                //侠客

                case DictTaskTargetTypeEnum.XIAKE_TUPO: break;

                //技能
                case DictTaskTargetTypeEnum.JINENG_SHENGJI: ToHeroSkillPage(); break;

                case DictTaskTargetTypeEnum.ZUOJI_PEIYU: break;
                //宝箱
                case DictTaskTargetTypeEnum.LINGQU_BAOXIANG: break;
                //升星
                case DictTaskTargetTypeEnum.XIAKE_SHENGXING: break;
                //破坏敌营
                case DictTaskTargetTypeEnum.POHUAIDIYING: 
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        OnClickDamage();
                    break;

                //购买几次体力
                case DictTaskTargetTypeEnum.BUY_POWER_COUNT: OnClickBuyPower(); break;
                //抽卡
                case DictTaskTargetTypeEnum.CHOUKA_COUNT: ToLotteryPage(); break;
                //升级侠客
                case DictTaskTargetTypeEnum.XIAKE_SHEGNJI_COUNT: ToHeroUp(); break;

                //副本
                case DictTaskTargetTypeEnum.COPY_COUNT: ToNorFubenPage(); break;
                //副本精英
                case DictTaskTargetTypeEnum.ELITE_COPY_COUNT: ElitFubenPage(); break;
                //装备
                case DictTaskTargetTypeEnum.EQUIP_QIANGHUA_COUNT: ToHeroEquip(); break;
                //竞技场 
                case DictTaskTargetTypeEnum.ARENA_COUNT:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        PlayMethodCell.OpenArenaPlayerMethod();
                    break;
                //破阵
                case DictTaskTargetTypeEnum.BREAKTHROUGH_COUNT:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        PlayMethodCell.OpenSiDiFaDongMethod();
                    break;

                // Country war daily reward and union donation only pop a not-opened message, with
                // no page.
                case DictTaskTargetTypeEnum.COUNTRY_WAR_DAILY_REWARD: BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "notopened")); break;
                //己方国家
                case DictTaskTargetTypeEnum.ANY_SELF_COUNTRY_TASK: OnClickCountryTask(); break;
                //伏兵
                case DictTaskTargetTypeEnum.ANY_ENEMY_COUNTRY_TASK: OnClickCountryTask(); break;
                //巡逻
                case DictTaskTargetTypeEnum.PATROL_COUNT: break;
                case DictTaskTargetTypeEnum.UNION_DONATE_COUNT: BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("task", "notopened")); break;

            }
        }

        /// <summary>
        /// Static openers can be used without a task line; lottery passes 0 to SendSerGetData with
        /// no unlock check, while the others check their module first.
        /// </summary>
        public static void ToLotteryPage()
        {
            UILotteryPage.SendSerGetData(0);
        }

        /// <summary>
        /// Normal and elite dungeons open the same chapter page, told apart by chapterType 0 or 1
        /// and by which module must be unlocked.
        /// </summary>
        public static void ToNorFubenPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.FUBEN))
                UIPageManager.Instance.OpenPage("Fuben/UIFubenChapterPage", "chapterType=0");
        }
        public static void ElitFubenPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Elite_Copy))
                UIPageManager.Instance.OpenPage("Fuben/UIFubenChapterPage", "chapterType=1");
        }

        /// <summary>
        /// Hero upgrade and equipment enhance open the same lineup page for the captain hero, with
        /// showType 1 or 4 picking the view; parameters are joined with &amp;&amp;.
        /// </summary>
        public static void ToHeroUp()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_UP))
                UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=1");
        }

        public static void ToHeroSkillPage()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SKILL))
                UIPageManager.Instance.OpenPage("Skill/SkillPage", "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId);
        }

        public static void ToHeroEquip()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_EQUIP_STAR_UP))
                UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + UserManager.Instance.CurPlayer.MMOCaptainHeroId + "&&showType=4");
        }

        private void OnClickBuyPower()
        {
            // The buy-power box opens only when the buy-times request reports error code 0; other
            // codes leave the screen unchanged here.
            PlayerPowerManager.Instance.CurBuyPowerTimes((int errorCode, object extraObj, object customObj) =>
            {
                if (errorCode == 0)
                {
                    UIPageManager.Instance.OpenPage("Shop/BuyPowerBox");
                }
            });
        }
        //阵营战
        private void OnClickCountryTask()
        {
            // With the country module locked nothing happens here; once unlocked, the player must
            // belong to Jin or Qi or gets a choose-country message.
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.COUNTRY))
            {
                //如果是金国或齐国
                if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin || UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                {
                    UICountryBattleMain.OnClickTask();
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "chooseCountryFirst"));
                    return;
                }
            }
        }
        //押送镖车
        private void OnClickTruck()
        {
            //如果是金国或齐国
            if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin || UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
            {
                // Same country rule as OnClickCountryTask but with no unlock check of its own;
                // OnGoClick checks PLAY_METHOD before calling.
                PlayMethodCell.OpenTruck();
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "chooseCountryFirst"));
                return;
            }
          
        }
        //破坏敌营
        private void OnClickDamage()
        {
            //如果是金国或齐国
            if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin || UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
            {
                PlayMethodCell.OpenDamage();
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "chooseCountryFirst"));
                return;
            }
        }

        //领取
        public void OnCommitClick()
        {
            // Uses the taskId stored by InitData, so the line must be initialised before this
            // button is used.
            TaskManager.Instance().DeliverTask(m_data.taskId);
        }   
    }
}
