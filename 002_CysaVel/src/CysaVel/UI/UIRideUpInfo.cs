/*
 * Shows one upgrade panel for the ride, either level-up or quality break-through, chosen by
 * ShowType. Init stores the ride and mode, then fills the text, the cost block, the current and
 * next attribute grids and the skill point gain preview; each part hides its next-step content
 * when IsCanUp finds the ride at its cap. OnClickUp checks unlock, cap, gold and item needs before
 * asking RideManager to upgrade. OnUpCallBack swaps in the returned ride, refreshes this panel and
 * the ride page, and pops a message for any skill points gained.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIRideUpInfo : MonoBehaviour
    {
        /// <summary>
        /// 显示类型
        /// </summary>
        public enum ShowType
        {
            /// <summary>
            /// Unkown matches no case in InitText or InitAtt and gets an empty cost name in
            /// InitCost, while IsCanUp reports true for it.
            /// </summary>
            Unkown = -1,
            Level = 0,
            Break = 1,
        }

        public UILabel m_TitleLb;
        public UILabel m_LevelLb;
        public GameObject m_CurAtt;
        public GameObject m_NextAtt;

        public UILabel m_CostTitle;
        public UILabel m_CostName;
        public UILabel m_CostNum;
        public UILabel m_UpBtnLb;
        public UIWidget m_CostWg;
        public UILabel m_levelCostGold;

        public UILabel m_CurAttTitle;
        public UILabel m_NextAttTtile;

        public UIGrid m_CurGrid;
        public UIGrid m_NextGrid;

        public UILabel m_UnLockSkillLb;
        public UILabel m_SkillNameLb;
        public GameObject m_CostObj;

        /// <summary>
        /// Overlay shown while a level-up request is in flight; OnUpCallBack hides it, and Init
        /// also hides it.
        /// </summary>
        public UIWidget m_Lock;
        public UIRedTip m_rideTip;
        public GameObject m_qulaityUp;
        public GameObject m_levelUp;
        public GameObject m_getSkillObj;
        public UILabel m_skillPointLb;
        public UILabel m_skillPointNum;
        private Ride m_Ride;

        /// <summary>
        /// Mode set by Init; the Init helpers, IsCanUp, OnClickUp and IsGetSkillPoint all branch on
        /// it.
        /// </summary>
        private ShowType m_Type;

        /// <summary>
        /// Shop entry for the break-through item, looked up in shop id 2 on each break-through
        /// click that passes the gold check and handed to the buy box when items run short.
        /// </summary>
        private DictShopItem.Model m_FlowerItemData;

        /// <summary>
        /// Skill id that the next quality unlocks, written only in break-through mode by InitAtt,
        /// so in level mode it keeps its last value (0 by default); OnUpCallBack passes it to the
        /// ride page so that page can play that skill's effect.
        /// </summary>
        private int m_QualityUpActiveSKillId;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(Ride ride, ShowType type)
        {
            // Both fields are set first because InitCost, InitAtt and InitGetSkillPoint read them,
            // directly and through IsCanUp.
            m_Ride = ride;
            m_Type = type;
            m_Lock.gameObject.SetActive(false);

            InitText();
            InitCost();
            InitAtt();

            InitGetSkillPoint();
        }

        /// <summary>
        /// 初始化文本
        /// </summary>
        private void InitText()
        {
            switch (m_Type)
            {
                case ShowType.Level:
                    m_TitleLb.text = LanguageManager.Instance.GetText(@"ride", @"rideLevel");
                    m_CostTitle.text = LanguageManager.Instance.GetText(@"ride", @"levelUpCost");
                    m_UpBtnLb.text = LanguageManager.Instance.GetText(@"ride", @"levelUpSpace");
                    // Shows current over cap, e.g. 12/60 for a level-12 ride when GetMaxLevel
                    // returns 60.
                    m_LevelLb.text = m_Ride.Level.ToString() + "/" + Ride.GetMaxLevel().ToString();
                    m_rideTip.Init(TipRedShowType.RideLevelUp);
                    break;
                case ShowType.Break:
                    m_TitleLb.text = LanguageManager.Instance.GetText(@"ride", @"rideQuality");
                    m_CostTitle.text = LanguageManager.Instance.GetText(@"ride", @"qualityUpCost");
                    m_UpBtnLb.text = LanguageManager.Instance.GetText(@"ride", @"qualityUpSpace");
                    m_LevelLb.text = m_Ride.Quality.ToString() + "/" + Ride.GetMaxQuality().ToString();
                    m_rideTip.Init(TipRedShowType.RideQualityUp);
                    break;
            }
        }

        /// <summary>
        /// 初始化升级消耗
        /// </summary>
        private void InitCost()
        {
            // At the cap there is nothing to pay for, so the whole cost block is hidden and the
            // icon is not rebuilt.
            if (!IsCanUp())
            {
                m_CostObj.SetActive(false);
                return;
            }
            m_CostObj.SetActive(true);
            // Clears the previous goods icon so a refresh does not leave two icons in the cost
            // slot.
            UITools.CleanParentChlid(m_CostWg.gameObject);

            GoodsIcon goodsIcon = null;
            switch (m_Type)
            {
                case ShowType.Level:
                    // Level mode shows the gold price from the next level's model; if that model
                    // is missing, the gold label is blanked.
                    DictRideLevel.Model levelModel = Ride.GetLevelModel(m_Ride.Level + 1);
                    if (levelModel != null)
                    {
                        m_levelCostGold.text = levelModel.needGold.ToString();
                    }
                    else
                    {
                        m_levelCostGold.text = string.Empty;
                    }

                    m_levelUp.SetActive(true);
                    m_qulaityUp.SetActive(false);
                    break;

                case ShowType.Break:
                    // Break-through mode builds an icon of the quality item showing the count
                    // needed for the next quality; the name is wrapped in a quality color tag
                    // closed by [-].
                    goodsIcon = IconFact.CreateGoodsIcon(m_Ride.QualityUpGoodsId, null);
                    string quaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_Ride.LevelUpGoodsId).goodsQualityId);
                    m_CostName.text = "[" + UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_Ride.LevelUpGoodsId).goodsQualityId) + "]" +
                    Goods.GetGoodsModel(m_Ride.QualityUpGoodsId).goodsName + "[-]";
                    goodsIcon.SetShowGetInfo(true, m_Ride.GetQualityUpNeedGoodsNum(m_Ride.Quality + 1));

                    m_levelUp.SetActive(false);
                    m_qulaityUp.SetActive(true);
                    break;

                default:
                    m_CostName.text = string.Empty;
                    break;
            }
            // Only break-through mode creates an icon, so level mode skips this; the icon is
            // parented with auto depth and then sized to 88x88.
            if (goodsIcon)
            {
                UITools.AddChildAutoDepth(goodsIcon.gameObject, m_CostWg);
                goodsIcon.SetSize(88f, 88f);
            }

            // Owned over needed for the next step, colored by whether the player has enough: 3
            // owned of 5 needed takes the shortage tag, and 5 of 5 takes the other. Level mode
            // counts the level-up item, break-through the quality item.
            if (m_Type == ShowType.Level)
            {
                int hasNum = GoodsManager.Instance.GetGoodsNum(m_Ride.LevelUpGoodsId);
                int needNum = m_Ride.GetLevelUpNeedGoodsNum(m_Ride.Level + 1);
                if (hasNum < needNum)
                {
                    m_CostNum.text = @"[b34f4fff]" + hasNum.ToString() + @"/" + needNum.ToString() + @"[-]";
                }
                else
                {
                    m_CostNum.text = @"[64e591ff]" + hasNum.ToString() + @"/" + needNum.ToString() + @"[-]";
                }
            }
            else if (m_Type == ShowType.Break)
            {
                int hasNum = GoodsManager.Instance.GetGoodsNum(m_Ride.QualityUpGoodsId);
                int needNum = m_Ride.GetQualityUpNeedGoodsNum(m_Ride.Quality + 1);
                if (hasNum < needNum)
                {
                    m_CostNum.text = @"[b34f4fff]" + hasNum.ToString() + @"/" + needNum.ToString() + @"[-]";
                }
                else
                {
                    m_CostNum.text = @"[64e591ff]" + hasNum.ToString() + @"/" + needNum.ToString() + @"[-]";
                }
            }
        }

        private void InitAtt()
        {
            // In level and break-through modes this stays null exactly when IsCanUp is false, so
            // the next grid is only filled from a real preview ride.
            Ride nextRide = null;
            switch (m_Type)
            {
                case ShowType.Level:
                    m_CurAttTitle.text = LanguageManager.Instance.GetText(@"ride", @"curLevelAtt");
                    m_NextAttTtile.text = LanguageManager.Instance.GetText(@"ride", @"nextLevelAtt");
                    if (m_Ride.Level < Ride.GetMaxLevel())
                    {
                        // Preview ride one level higher, used only to read the next-level
                        // attribute values.
                        nextRide = RideManager.Instance.GenerateRideForLevel(m_Ride, (m_Ride.Level + 1), true);
                    }
                    break;
                case ShowType.Break:
                    m_CurAttTitle.text = LanguageManager.Instance.GetText(@"ride", @"curQualityAtt");
                    m_NextAttTtile.text = LanguageManager.Instance.GetText(@"ride", @"nexQualityAtt");
                    if (m_Ride.Quality < Ride.GetMaxQuality())
                    {
                        nextRide = RideManager.Instance.GenerateRideForQuality(m_Ride, (m_Ride.Quality + 1), true);
                    }
                    break;
            }

            // Both grids list this same attribute set in the same order, so current and next cells
            // line up row by row.
            List<AttributeEnum> attEnums = UICommon.RideShowAtrs();

            // Current attributes are rebuilt and shown in every case, even at the cap.
            UITools.CleanParentChlid(m_CurGrid.gameObject);

            foreach (AttributeEnum item in attEnums)
            {
                GameObject obj = UITools.CreatObj("UI/UICom/ComAttCell");
                if (obj)
                {
                    ComAttCell comAttCell = obj.GetComponent<ComAttCell>();
                    if (comAttCell)
                    {
                        comAttCell.Init(m_Ride.GetAttribute(item));
                    }
                    UITools.AddChild(obj, m_CurGrid.gameObject);
                }
                m_CurGrid.enabled = true;
                m_CurGrid.Reposition();
            }

            // Break-through mode names the skill the next quality unlocks and hides both labels if
            // that quality has no known skill; level mode blanks the texts instead.
            if (IsCanUp())
            {
                m_NextAtt.SetActive(true);
                if (m_Type == ShowType.Break)
                {
                    m_UnLockSkillLb.text = LanguageManager.Instance.GetText(@"ride", @"lockRideSkill") + LanguageManager.Instance.GetText(@"symbol", @":");
                    m_QualityUpActiveSKillId = Ride.GetQualityModel(m_Ride.Quality + 1).skillId;
                    if (Skill.GetModel(m_QualityUpActiveSKillId) != null)
                    {
                        m_SkillNameLb.text = Skill.GetModel(m_QualityUpActiveSKillId).skillName;
                        m_UnLockSkillLb.gameObject.SetActive(true);
                        m_SkillNameLb.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_UnLockSkillLb.gameObject.SetActive(false);
                        m_SkillNameLb.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_UnLockSkillLb.text = string.Empty;
                    m_SkillNameLb.text = string.Empty;
                }
            }
            else
            {
                m_UnLockSkillLb.gameObject.SetActive(false);
                m_SkillNameLb.gameObject.SetActive(false);
                // At the cap the whole next-attribute column is hidden; it is re-shown on the
                // other branch of this method.
                m_NextAtt.SetActive(false);
            }

            // The next grid is cleared in every case, so at the cap it ends up empty as well as
            // hidden.
            UITools.CleanParentChlid(m_NextGrid.gameObject);
            if (IsCanUp())
            {
                foreach (AttributeEnum item in attEnums)
                {
                    GameObject obj = UITools.CreatObj("UI/UICom/ComAttCell");
                    if (obj)
                    {
                        ComAttCell comAttCell = obj.GetComponent<ComAttCell>();
                        if (comAttCell)
                        {
                            if (nextRide != null)
                            {
                                comAttCell.Init(nextRide.GetAttribute(item));
                            }
                            // Next values are tinted with RGB 100, 229, 145, the same color as the
                            // enough-items tag 64e591 used in InitCost.
                            comAttCell.SetAttValueColor(new Color(100f / 255f, 229f / 255f, 145f / 255f, 1f));
                        }
                        UITools.AddChild(obj, m_NextGrid.gameObject);
                    }

                    m_NextGrid.enabled = true;
                    m_NextGrid.Reposition();
                }
            }
        }

        /// <summary>
        /// 初始化获得的技能点
        /// </summary>
        public void InitGetSkillPoint()
        {
            // Previews the skill points the next level or quality grants, e.g. a next-level model
            // with getSkillPoint 2 shows +2; the row is hidden at the cap and when the grant is
            // not positive.
            if (IsCanUp())
            {
                int skillPoints = 0;
                m_getSkillObj.gameObject.SetActive(true);
                if (m_Type == ShowType.Level)
                {
                    skillPoints = Ride.GetLevelModel(m_Ride.Level + 1).getSkillPoint;
                    m_skillPointNum.text = @"+" + Ride.GetLevelModel(m_Ride.Level + 1).getSkillPoint.ToString();
                }
                else
                {
                    skillPoints = Ride.GetQualityModel(m_Ride.Quality + 1).getSkillPoint;
                    m_skillPointNum.text = @"+" + Ride.GetQualityModel(m_Ride.Quality + 1).getSkillPoint.ToString();
                }
                m_skillPointLb.text = LanguageManager.Instance.GetText(@"ride", @"skillPoint");
                if (skillPoints > 0)
                {
                    m_getSkillObj.SetActive(true);
                }
                else
                {
                    m_getSkillObj.SetActive(false);
                }
            }
            else
            {
                m_getSkillObj.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 是否可以升级
        /// </summary>
        /// <returns></returns>
        private bool IsCanUp()
        {
            // Only the ride's own cap is checked here; gold, items and player level are checked on
            // click in OnClickUp.
            bool up = true;
            if (m_Type == ShowType.Level)
            {
                if (m_Ride.Level >= Ride.GetMaxLevel())
                {
                    up = false;
                }
            }
            else if (m_Type == ShowType.Break)
            {
                if (m_Ride.Quality >= Ride.GetMaxQuality())
                {
                    up = false;
                }
            }
            return up;
        }

        /// <summary>
        /// 点击升级
        /// </summary>
        public void OnClickUp()
        {
            // Each mode runs its checks in order: module unlock, cap, gold, then mode-specific
            // limits. The first failing check shows its message and stops, and the request is sent
            // only when all pass.
            switch (m_Type)
            {
                case ShowType.Level:
                    if (!ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.MOUNT_UP))
                    {
                        return;
                    }

                    if (m_Ride.Level >= Ride.GetMaxLevel())
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"ride", @"rideIsMaxLevel"));
                    }
                    else if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < Ride.GetLevelModel(m_Ride.Level + 1).needGold)
                    {
                        AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
                    }
                    else if (m_Ride.Level >= UserManager.Instance.CurPlayerLevel)
                    {
                        // Reached when the ride's level is not below the player's level, e.g. a
                        // level-20 player can raise a ride from 19 to 20 but not past 20.
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"ride", @"playerLvLimit"));
                    }
                    else
                    {
                        // The overlay goes up before the request, and OnUpCallBack takes it down
                        // whatever the result.
                        m_Lock.gameObject.SetActive(true);
                        RideManager.Instance.LevelUp(OnUpCallBack, null);
                    }
                    break;

                case ShowType.Break:
                    if (!ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.MOUNT_BREAK))
                    {
                        return;
                    }

                    if (m_Ride.Quality >= Ride.GetMaxQuality())
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"ride", @"rideIsMaxQuality"));
                    }
                    else if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < Ride.GetQualityModel(m_Ride.Quality + 1).needGold)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"common", @"noGold"));
                    }
                    else
                    {
                        // Break-through needs a shop entry for the quality item; without one, only
                        // a log line is written.
                        m_FlowerItemData = DictDataManager.Instance.dictShopItem.GetShopItemByShopIdAndGoodsId(2, m_Ride.QualityUpGoodsId);
                        if (m_FlowerItemData != null)
                        {
                            // With too few items the buy box opens instead of upgrading, and a
                            // successful purchase calls RreshData so the counts update.
                            if (GoodsManager.Instance.GetGoodsNum(m_Ride.QualityUpGoodsId) < m_Ride.GetQualityUpNeedGoodsNum(m_Ride.Quality + 1))
                            {
                                UIPage buyPage = UIPageManager.Instance.OpenPage("Shop/BuyExpFlowerBox", string.Empty, true);
                                BuyExpFlowerBox buyFlowerBox = (object)buyPage as BuyExpFlowerBox;
                                buyFlowerBox.Init(m_FlowerItemData);
                                buyFlowerBox.SetBuySucceedCallBack(RreshData);
                            }
                            else
                            {
                                // The ride's level must reach the next quality's levelLimit, e.g.
                                // a limit of 30 blocks a level-29 ride and the message shows 30.
                                int levelLimit = Ride.GetQualityModel(m_Ride.Quality + 1).levelLimit;
                                if (m_Ride.Level < levelLimit)
                                {
                                    BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText(@"ride", @"rideLvLimit"), levelLimit));
                                }
                                else
                                {
                                    RideManager.Instance.QualityUp(OnUpCallBack, null);
                                }
                            }
                        }
                        else
                        {
                            if (UnityEngine.Debug.logger.logEnabled) LogFact.Inst().LogMsg("策划配的商店表有问题!");
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Rebuilds the whole panel with the stored ride and mode; used as the buy box's success
        /// callback and after an upgrade.
        /// </summary>
        public void RreshData()
        {
            Init(m_Ride, m_Type);
        }

        /// <summary>
        /// 升级回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="customObj"></param>
        public void OnUpCallBack(int errorCode, object extraObj, object customObj)
        {
            // On success the ride returned in extraObj replaces the stored one, so the refresh and
            // skill point message below reflect the new level or quality.
            if (errorCode == 0)
            {
                m_Ride = extraObj as Ride;
                UIPage page = UIPageManager.Instance.GetPage("Ride/UIRidePage");
                UIRidePage ridePage = (object)page as UIRidePage;
                // Called before RreshData because InitAtt, in break-through mode, would overwrite
                // m_QualityUpActiveSKillId with the skill of the quality after this one.
                ridePage.RreshUpRideSkillListAndShowEffect(m_QualityUpActiveSKillId);
                RreshData();
                UIRidePage p = (object)UIPageManager.Instance.GetPage("Ride/UIRidePage") as UIRidePage;
                if (p != null)
                {
                    p.RefreshData(RideManager.Instance.CurPlayerRide, true);
                    p.ShowUpEffect(m_Type == ShowType.Level);
                    p.RreshUpRideSkillPoint();
                }
                // Runs after m_Ride already holds the upgraded ride.
                IsGetSkillPoint();
            }
            m_Lock.gameObject.SetActive(false);
        }

        /// <summary>
        /// 处理获得技能点
        /// </summary>
        private void IsGetSkillPoint()
        {
            // Reads the model of the level or quality just reached, the same model
            // InitGetSkillPoint previewed as Level+1 or Quality+1. Going from level 4 to 5
            // announces level 5's getSkillPoint, and no message appears when that value is not
            // positive.
            if (m_Type == ShowType.Level)
            {
                if (Ride.GetLevelModel(m_Ride.Level).getSkillPoint > 0)
                {
                    string msg = string.Format(LanguageManager.Instance.GetText(@"ride", @"getSkillPoint"), Ride.GetLevelModel(m_Ride.Level).getSkillPoint.ToString());
                    BoxManager.intance.CreatPopMsgBox(msg);
                }
            }
            else
            {
                if (Ride.GetQualityModel(m_Ride.Quality).getSkillPoint > 0)
                {
                    string msg = string.Format(LanguageManager.Instance.GetText(@"ride", @"getSkillPoint"), Ride.GetQualityModel(m_Ride.Quality).getSkillPoint.ToString());
                    BoxManager.intance.CreatPopMsgBox(msg);
                }
            }
        }

        /// <summary>
        /// Slides the panel to x = 300, keeping y and z, while fading alpha from 1 to 0, both over
        /// 0.3 seconds.
        /// </summary>
        public void ToDoClose()
        {
            TweenPosition tweenPos = base.gameObject.AddComponent<TweenPosition>();
            tweenPos.from = base.gameObject.transform.localPosition;
            tweenPos.to = new Vector3(300, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
            tweenPos.duration = 0.3f;
            tweenPos.PlayForward();
            TweenAlpha tweenalpha = base.gameObject.AddComponent<TweenAlpha>();
            tweenalpha.from = 1;
            tweenalpha.to = 0;
            tweenalpha.duration = 0.3f;
            tweenalpha.PlayForward();
        }
    }
}
