/*
 * Shows one piece of a hero's equipment and lets the player raise its level, one level at a time
 * or with one key, or break it to the next quality when it is in the quality-up state. DoOpen
 * reads the hero and equipment ids from the page options, finds the equipment and hands it to
 * Init. Init builds the icon and fills the labels, and SetBaseData then shows either the level-up
 * panel or the break panel. Each request goes to EquipManager with a callback. The level-up
 * callbacks step the labels through each gained level on staggered coroutines, while the break
 * callback plays an effect, closes this page and opens the success page. m_Lock is shown while
 * these effects run and hidden when they end, and m_BefFightPower is captured before every request
 * so the power box can compare the values before and after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongNormalEquipBreakPage : UIPage
    {
        //--------------Define Param----------------
        private const float TIME_ADD_EQUIPWG_EFFECT_TRIGGER = 0.3f;
        //--------------Contrl----------------
        public UIWidget m_EquipWg;
        public UILabel m_EquipNameLb;
        public UILabel m_EquipLevelLb;
        public List<UILabel> m_EquipAtrs;
        public List<GameObject> m_EquipAtrsGm;
        public UISprite m_Title;
        //Lvup
        public GameObject m_UpLeve;
        public UILabel m_LevelDescLb;
        public UILabel m_OneLevelNeedLb;
        public UILabel m_OneLevelBtnLb;
        public UILabel m_OneKeyNeedLb;
        public UILabel m_OnekeyBtnLb;

        //BreakUp
        public GameObject m_Lock;
        public GameObject m_EffectPos;
        public GameObject m_iconLightRing;
        public UIWidget m_iconBgEffect;
        public GameObject m_Break;
        public List<UIWidget> m_BreakGoods;
        public UIGrid m_BreakGoodsGrid;
        public UILabel m_BreakDecsLb;
        public UILabel m_BreakBtnLb;
        public GameObject m_BreakMoney;
        public UILabel m_MoneyLb;

        //Btn
        public GameObject m_LevelUpBtn;
        public GameObject m_OneKeyLevelUpBtn;
        public GameObject m_EffectObj;
        //---------------Params----------
        private int m_BefFightPower;            //变更前战力
        //effect
        private int m_BefLv;
        /// <summary>
        /// Level reached by the current upgrade. LevelUpEffect sets it from the callback, and
        /// StarEquipWgEffect overwrites it with m_Equip.Level just before the star effects start.
        /// </summary>
        private int m_EndLv;

        /// <summary>
        /// Owner of m_Equip, looked up by HeroId. Its base fight power is read before and after
        /// each upgrade for the power comparison box.
        /// </summary>
        private Hero m_hero;
        /// <summary>
        /// Equipment shown by this page. Every panel choice, cost check and upgrade request reads
        /// from it.
        /// </summary>
        private Equip m_Equip;

        /// <summary>
        /// A missing "heroid" or "equipid" option leaves that id at 0, and int.Parse throws on a
        /// non-numeric value. If no equipment matches, Init is skipped and the page stays unfilled.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            int heroId = 0;
            int equipId = 0;
            if (m_options.ContainsKey("heroid"))
            {
                heroId = int.Parse(m_options["heroid"]);
            }
            if (m_options.ContainsKey("equipid"))
            {
                equipId = int.Parse(m_options["equipid"]);
            }
            Equip equip = EquipManager.Instance.GetEquipForId(heroId, equipId);
            if (equip != null)
            {
                Init(equip);
            }
        }

        /// <summary>
        /// PageIsDone stays false while the icon, the labels and the background effect are built,
        /// and turns true only after all of them are in place. m_Lock starts hidden, and m_BefLv is
        /// seeded from the current level.
        /// </summary>
        public void Init(Equip equip)
        {
            PageIsDone = false;
            m_Equip = equip;
            m_hero=HeroManager.Instance.GetHero(m_Equip.HeroId);
            m_Lock.gameObject.SetActive(false);
            m_BefLv = m_Equip.Level;
            AddEquipIcon(equip);
            SetBaseData(m_Equip);
            IsBGShowEffect(true);
            PageIsDone = true;
        }

        /// <summary>
        /// Creates the equipment icon under m_EquipWg at 0.8 scale with the outer stars shown. The
        /// star row is moved to y = -80, and its x and z are kept.
        /// </summary>
        private void AddEquipIcon(Equip cell)
        {
            EquipIcon icon = IconFact.CreateEquipIcon(cell, false, null);
            UITools.AddChildAutoDepth(icon.gameObject, m_EquipWg.GetComponent<UIWidget>());
            icon.ShowOutterStar = true;
            icon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            icon.m_outterStarList.transform.localPosition = new Vector3(icon.m_outterStarList.transform.localPosition.x, -80, icon.m_outterStarList.transform.localPosition.z);
        }

        /// <summary>
        /// With type None it rewrites the name and level, the attributes, and then either the break
        /// panel or the level-up panel. With Change, which is used for intermediate levels during
        /// the animation, it rewrites only the name and level labels, so the panels are not rebuilt
        /// for each step.
        /// </summary>
        private void SetBaseData(Equip equip, TextEffectType type = TextEffectType.None)
        {          
            // A quality of 0 or below shows the bare name. Above that the quality id is appended,
            // so quality 3 gives "Name+3" in that quality's color.
            if (equip.QualityId<=0)
            {
                m_EquipNameLb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName());
            }
            else
            {
                m_EquipNameLb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName()+"+"+equip.QualityId);
            }
            
            if (type == TextEffectType.None)
            {
                // Shows the level as current/maximum reachable, for example 12/40, using the
                // inline color tags of the label.
                m_EquipLevelLb.text = "[ffffff]" + LanguageManager.Instance.GetText("zhenRong","level") + " :[-]    [64e591]" + equip.Level + "/" + equip.GetCanLevelUpMaxLevel() + "[-]";
                SetEquipAtr(equip);

                // The panel is chosen from m_Equip and not from the equipment passed in.
                if (m_Equip.IsInQualityUpState())
                {
                    SetBreakData(equip);
                }
                else
                {
                    SetLevelUpData(equip);
                }
                
            }
            else
            {
                m_EquipLevelLb.text = "[ffffff]" + LanguageManager.Instance.GetText("zhenRong", "level") + " :[-]     [64e591]" + equip.Level + "/" + equip.GetCanLevelUpMaxLevel() + "[-]";
            }
        }

        /// <summary>
        /// Collects each attribute with a positive value by walking the AttributeEnum values 0 to
        /// 31. The label slots are then filled and activated in that order, and slots past the
        /// collected count are left untouched.
        /// </summary>
        private void SetEquipAtr(Equip equip)
        {
            List<Attribute> curList = new List<Attribute>();
            for (int i = 0; i < 32; i++)
            {
                if (equip.GetAttribute((AttributeEnum)i).Value > 0)
                {
                    curList.Add(equip.GetAttribute((AttributeEnum)i));
                }
            }
            for (int i = 0; i < curList.Count; i++)
            {
                m_EquipAtrsGm[i].SetActive(true);
                m_EquipAtrs[i].text = "[ffffff]"+curList[i].Text+" :[-]    [64e591]+" + curList[i].ValueString+"[-]";
            }
        }

        /// <summary>
        /// Shows the level-up panel and hides the break panel. The cost always refers to the next
        /// level, Level + 1.
        /// </summary>
        private void SetLevelUpData(Equip equip)
        {
            m_Title.spriteName = "zhuangbei_img_biaoti_5";
            m_UpLeve.gameObject.SetActive(true);
            m_Break.gameObject.SetActive(false);
            m_LevelDescLb.text = LanguageManager.Instance.GetText("zhenRong", "oneKeyLeveldecs");
            m_OnekeyBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "oneKeyLevelBtn");
            // The cost turns red when it exceeds the player's gold, and otherwise takes the
            // enough-money color.
            if (equip.GetLevelUpNormalCostGold(m_Equip.Level+1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
            {
                m_OneLevelNeedLb.color = UnityEngine.Color.red;
            }
            else
            {
                m_OneLevelNeedLb.color = UICommon.Color_EnoughMoney;
            }
            m_OneLevelNeedLb.text = equip.GetLevelUpNormalCostGold(m_Equip.Level + 1).ToString();
            m_OneLevelBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "levelBtn");
        }

        /// <summary>
        /// Shows the break panel. If the player's level meets the quality-up limit, the cost row is
        /// shown; otherwise a message with the required level replaces it.
        /// </summary>
        private void SetBreakData(Equip equip)
        {
            m_Title.spriteName = "zhuangbei_img_biaoti_4";
            m_UpLeve.gameObject.SetActive(false);
            m_Break.gameObject.SetActive(true);
            m_BreakBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "break");
            if (UserManager.Instance.CurPlayerLevel >= equip.GetQualityUpPlayerLimitLevel())
            {
                m_BreakDecsLb.gameObject.SetActive(false);
                m_BreakMoney.gameObject.SetActive(true);
            }
            else
            {
                m_BreakDecsLb.gameObject.SetActive(true);
                m_BreakMoney.gameObject.SetActive(false);
                m_BreakDecsLb.text = string.Format(LanguageManager.Instance.GetText("zhenRong", "needBreakLv"), equip.GetQualityUpPlayerLimitLevel());
            }
            // Requirements for the next quality. An item with ClassId 0 is gold and fills the
            // money label. Every other item adds a goods icon to the grid showing the owned and
            // needed counts.
            List<Item> items=equip.GetQulityUpNeedItem(equip.QualityId+1);
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].ClassId == 0)
                {
                    if (items[i].Num > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                    {
                        m_MoneyLb.color = UICommon.Color_NoEnoughMoney;
                    }
                    else
                    {
                        m_MoneyLb.color = UICommon.Color_EnoughMoney;
                    }
                    m_MoneyLb.text = items[i].Num.ToString();
                }
                else
                {
                    //不是金币
                    GoodsIcon icon = IconFact.CreateGoodsIcon(items[i].ObjId, null);
                    icon.SetNumAndNeedNum(GoodsManager.Instance.GetGoodsNum(items[i].ObjId), items[i].Num, true);
                    UITools.AddChildAutoDepth(icon.gameObject, m_BreakGoodsGrid.GetComponent<UIWidget>());
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                    icon.SetShowGetInfo(true, items[i].Num);
                }
            }
            // Enabling and repositioning the grid lays out the icons added above.
            m_BreakGoodsGrid.enabled = true;
            m_BreakGoodsGrid.Reposition();
        }
        /// <summary>
        /// 装备一键升级
        /// </summary>
        public void OneKeyLevelUp()
        {
            // The starting level is recorded before any check.
            m_BefLv = m_Equip.Level;
            if (m_Equip.Level >=  m_Equip.GetMaxLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxLv"));
                return;
            }
            // Only the gold for the next single level is checked here. Fight power is captured
            // just before the request, and the current level travels as the transfer object so the
            // callback knows where the animation starts.
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= m_Equip.GetLevelUpNormalCostGold(m_Equip.Level + 1))
            {
                m_BefFightPower = m_hero.FightPower.BaseValue;
                EquipManager.Instance.OneKeyLevelUp(m_Equip, OneKeyCallBack, m_Equip.Level);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
            }
        }

        /// <summary>
        /// 一键升级回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="partUnit"></param>
        /// <param name="extraObj"></param>
        /// <param name="transObj"></param>
        private void OneKeyCallBack(int errorCode, Equip partUnit, System.Object extraObj, System.Object transObj)
        {
            // Only errorCode 0 is handled. transObj carries the level sent with the request, so a
            // jump from 5 to 9 animates levels 6, 7, 8 and 9.
            if (errorCode == 0)
            {
                GameAudioMgr.Inst.Play("equipLvUp");
                int fromLevel = (int)transObj;
                LevelUpEffect(fromLevel, partUnit.Level);
                StarEquipWgEffect();
                LevelUpBtnEffect(m_OneKeyLevelUpBtn);
                // The page switches to the returned equipment and fetches the hero again before
                // reading fight power for the comparison.
                m_Equip = partUnit;
                m_hero = HeroManager.Instance.GetHero(m_Equip.HeroId);
                BoxManager.intance.CreatPowerShowBox(m_BefFightPower, m_hero.FightPower.BaseValue);
            }
        }

        /// <summary>
        /// 装备升级
        /// </summary>
        public void OneLevelUp()
        {
            // Runs the same maximum-level and gold checks as the one-key path but sends a
            // single-level request. m_BefLv is not set here; LevelUpEffect takes it from the
            // callback's transObj.
            if (m_Equip.Level >= m_Equip.GetMaxLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxLv"));
                return;
            }
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= m_Equip.GetLevelUpNormalCostGold(m_Equip.Level + 1))
            {
                m_BefFightPower = m_hero.FightPower.BaseValue;
                EquipManager.Instance.LevelUp(m_Equip, null, OneLevelUpCallBack, m_Equip.Level);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
            }          
        }

        /// <summary>
        /// Unlike the one-key callback, it does not reassign m_Equip or m_hero. It reads fight
        /// power from the hero it already holds.
        /// </summary>
        private void OneLevelUpCallBack(int errorCode, Equip partUnit, System.Object extraObj, System.Object transObj)
        {
            if (errorCode == 0)
            {
                GameAudioMgr.Inst.Play("equipLvUp");
                int fromLevel = (int)transObj;
                LevelUpEffect(fromLevel, partUnit.Level);
                StarEquipWgEffect();
                LevelUpBtnEffect(m_LevelUpBtn);
                BoxManager.intance.CreatPowerShowBox(m_BefFightPower, m_hero.FightPower.BaseValue);
            }
        }

        /// <summary>
        /// Equipment generated at the current quality is passed as the transfer object, so the
        /// success page can show the state from before the break.
        /// </summary>
        public void OnClickBreak()
        {
            if (IsCanBreak())
            {
                Equip equip = EquipManager.Instance.GenerateEquipForQualityId(m_Equip,m_Equip.QualityId);
                m_BefFightPower = m_hero.FightPower.BaseValue;
                EquipManager.Instance.QualityUp(m_Equip, BreakCallBack, equip);
            }
        }

        /// <summary>
        /// m_Lock is shown while the break effect plays, and the coroutine hides it again.
        /// </summary>
        private void BreakCallBack(int errorCode, Equip partUnit, System.Object extraObj, System.Object transObj)
        {
            if (errorCode == 0)
            {
                GameAudioMgr.Inst.Play("equipBreakOut");
                Equip preEquip= transObj as Equip;
                m_Lock.gameObject.SetActive(true);
                StartCoroutine(BreakUpIconLightRingEffect(preEquip,partUnit));
                BoxManager.intance.CreatPowerShowBox(m_BefFightPower, m_hero.FightPower.BaseValue);
            }
        }
        
        /// <summary>
        /// Plays the quality-up ring effect and waits 0.7 seconds. It then closes this page, opens
        /// the success page with the equipment from before and after, and hides m_Lock last.
        /// </summary>
        private IEnumerator BreakUpIconLightRingEffect(Equip preEquip,Equip curEquip)
        {
            GameObject obj = UITools.CreatEffect("zhuangbeishengpin", 1f);
            UITools.AddChildSafe(obj, m_iconLightRing);
            yield return new WaitForSeconds(0.7f);
            Close();
            OpenUpgradeSucPage(preEquip,curEquip);
            m_Lock.gameObject.SetActive(false);
        }

        private void OpenUpgradeSucPage(Equip preEquip,Equip curEquip)
        {
            // The success page is opened by its path. If the result is not an
            // EquipUpgradeSucEffectPage, InitData is skipped.
            EquipUpgradeSucEffectPage page = UIPageManager.Instance.OpenPage("ZhenRong/EquipUpgradeSucEffectPage", string.Empty, true) as EquipUpgradeSucEffectPage;
            if (page != null)
            {
                page.InitData(EquipUpgradeSucEffectPage.Type.Equip_QualityUp, preEquip, curEquip);
            }

        }

        /// <summary>
        /// Returns true only when the equipment is in the quality-up state, is below its maximum
        /// quality, the player's level reaches the required level and the goods check passes. Each
        /// failing case shows its own message. Equipment in neither the quality-up nor the level-up
        /// state gets the maximum-quality message, and in the level-up state it returns false
        /// without a message.
        /// </summary>
        private bool IsCanBreak()
        {
            bool isCan = false;
            int playerlevel = m_Equip.GetQualityUpPlayerLimitLevel();
            if (m_Equip.IsInQualityUpState())
            {
                if (m_Equip.QualityId < m_Equip.GetMaxQualityId())
                {
                    if (playerlevel > UserManager.Instance.CurPlayerLevel)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unPlayerLv"));
                    }
                    else if (Equip.CheckQualityGoods(m_Equip.GetQulityUpNeed(m_Equip.QualityId+1)))
                    {
                        isCan = true;
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unGoods"));
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxQua"));
                }
                return isCan;
            }
            else if (!m_Equip.IsInQualityUpState() && !m_Equip.IsInLevelUpState())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxQua"));
            }
            return isCan;
        }
        //-------------------加载当前装备状态------------------
        #region 升级效果

        delegate void LevelUpEffectHandle(int level);

        /// <summary>
        /// None rebuilds all the data in SetBaseData, while Change updates only the name and level
        /// labels.
        /// </summary>
        protected enum TextEffectType
        {
            None,//没特效
            Change//改变
        }
        /// <summary>
        /// 特效开始
        /// </summary>
        private void LevelUpEffect(int fromLevel, int toLevel)
        {

            //记录在装备升级的过程中依次播放特效
            m_BefLv = fromLevel;
            // One coroutine per gained level is started at once, each with a delay longer by 0.3
            // seconds. If toLevel is not above fromLevel, none is started.
            m_EndLv = toLevel;
            EffectStart();
            int effectCount = 0;
            float waitPlayNextEffectTime = TIME_ADD_EQUIPWG_EFFECT_TRIGGER;
            // For a jump from 10 to 12, level 11 plays at 0 seconds and level 12 at 0.3 seconds.
            for (int i = fromLevel + 1; i <= toLevel; i++)
            {
                StartCoroutine(DelayToEffect(effectCount * waitPlayNextEffectTime, i, DoLevelUpEffect));
                effectCount++;
            }

        }

        private void EffectStart()
        {
            if (m_Lock != null)
            {
                m_Lock.SetActive(true);
            }
        }

        //依次按照每个特效播放时间播放
        private IEnumerator DelayToEffect(float time, int level, LevelUpEffectHandle handle)
        {
            // Waits the delay that LevelUpEffect assigned to this level, then runs the handler for
            // it.
            yield return new WaitForSeconds(time);
            handle(level);
        }
        /// <summary>
        /// 执行升级特效
        /// </summary>
        private void DoLevelUpEffect(int level)
        {
            StartStrengSucEffect();
            ChangePropText(level);

            // Only the level that equals m_Equip.Level ends the sequence. EffectEnd then hides
            // m_Lock and rebuilds all the data from m_Equip.
            if (level == m_Equip.Level)
            {//已经播放完成最后一级升级特效 特效结束
                StartCoroutine(EffectEnd());
            }

        }

        private IEnumerator EffectEnd()
        {
            // Waiting zero seconds defers the final refresh to the next frame, after the last
            // intermediate label update.
            yield return new WaitForSeconds(0);
            if (m_Lock != null)
            {
                m_Lock.SetActive(false);
            }
            SetBaseData(m_Equip);
        }



        private void StartStrengSucEffect()
        {
        }
        /// <summary>
        /// 显示改变
        /// </summary>
        private void ChangePropText(int level)
        {
            // Builds equipment for the intermediate level and rewrites only the name and level
            // labels from it, so the level counter steps up during the animation.
            Equip tempEquip = EquipManager.Instance.GenerateEquipForLevel(m_Equip, level);
            SetBaseData(tempEquip, TextEffectType.Change);

        }

        /// <summary>
        /// 执行label的数据改变特效
        /// </summary>
        /// <param name="lable"></param>
        /// <param name="type"></param>
        void EffectUILabel(UILabel lable, TextEffectType type)
        {
            // Only Change starts the tweens; None does nothing.
            switch (type)
            {
                case TextEffectType.Change:
                    ChangeUILabel(lable);
                    break;
            }
        }
        private void ChangeUILabel(UILabel lable)
        {
            // Adds a new TweenColor and a new TweenScale to the label on each call. Each plays
            // once over 0.5 seconds, fading from a green tint to white and shrinking from 1.1 to
            // normal size.
            TweenColor tween = lable.gameObject.AddComponent<TweenColor>();
            tween.from = new Color(100 / 255f, 1, 40 / 255f, 1);
            tween.to = Color.white;
            tween.duration = 0.5f;
            tween.style = UITweener.Style.Once;
            tween.method = UITweener.Method.EaseIn;
            tween.PlayForward();

            TweenScale change = lable.gameObject.AddComponent<TweenScale>();
            change.from = new Vector3(1.1f, 1.1f, 1f);
            change.to = new Vector3(1f, 1f, 1f);
            change.duration = 0.5f;
            change.style = UITweener.Style.Once;
            change.PlayForward();
        }

        /// <summary>
        /// 星级升级装备卡牌特效
        /// </summary>
        public void StarEquipWgEffect()
        {
            // m_EndLv is taken from m_Equip here, so PlayEquipWgEffect compares it with m_BefLv
            // after its first wait.
            m_EndLv = m_Equip.Level;
            StartCoroutine(PlayEquipWgEffect());
        }

        private IEnumerator PlayEquipWgEffect()
        {
            GameObject EffectGroundLightObj = UITools.CreatEffect("zhuangbeishengji", 1f);
            UITools.AddChildSafe(EffectGroundLightObj, m_iconLightRing);
            yield return new WaitForSeconds(0.5f);

            // At least one star effect plays. A gain of 0 or less still counts as 1, and a gain of
            // 4 plays four effects 0.3 seconds apart after the first 0.5-second wait.
            int LvCount = m_EndLv - m_BefLv <= 0 ? 1 : m_EndLv - m_BefLv;
            for (int i = 0; i < LvCount; i++)
            {
                GameObject EffectGroundStarObj = UITools.CreatEffect("zhuangbei_shengji", 3f);
                if (EffectGroundStarObj)
                {
                    UITools.AddChildSafe(EffectGroundStarObj, m_EffectObj.gameObject);
                }
                yield return new WaitForSeconds(TIME_ADD_EQUIPWG_EFFECT_TRIGGER);
            }
        }
        /// <summary>
        /// 升级按钮特效
        /// </summary>
        /// <param name="btn"></param>
        private void LevelUpBtnEffect(GameObject btn)
        {
            // Attaches the click effect under the given button and sets it to a fixed local
            // position.
            GameObject obj = UITools.CreatEffect("shengjidianji", 3f);
            if (obj)
            {
                UITools.AddChildSafe(obj, btn);
            }
            obj.transform.localPosition = new Vector3(-107f, 234, 0f);
        }
        /// <summary>
        /// 品质背景特效
        /// </summary>
        /// <param name="isShow"></param>
        public void IsBGShowEffect(bool isShow)
        {
            // The effect name depends on the quality color of m_Equip, so m_Equip must be set
            // before this call, as Init ensures.
            string fxName = "zhuangbei_beijing_" + UICommon.GetEquipQualityColor(m_Equip.QualityId) + "_fy";
            GameObject effectObj = UITools.CreatEffect(fxName, 0);
            UITools.AddChildSafe(effectObj, m_iconBgEffect.gameObject);
            m_iconBgEffect.gameObject.SetActive(m_iconBgEffect != null);
        }
        #endregion
    }
}
