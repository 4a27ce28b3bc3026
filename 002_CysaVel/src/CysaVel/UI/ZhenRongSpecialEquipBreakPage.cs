/*
 * A page for one hero's special equipment that either levels it up with exp goods or breaks it to
 * the next quality, depending on its state. DoOpen reads the hero and equipment ids from the page
 * options, and Init fills the left panel. SetBaseData then shows either the break panel or the
 * level-up panel. The selected exp goods live in m_selectGoodsIds, which auto-add, the picker page
 * callback, the cost and preview refresh and the level-up request all share. Level-up and break
 * requests go to EquipManager with callbacks that lock the view with m_Lock, play effects and show
 * the change in fight power. A successful break closes this page and opens the success page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongSpecialEquipBreakPage : UIPage
    {
        /// <summary>
        /// Number of exp-goods slots. It caps the total count of selected goods, not the number of
        /// distinct ids, in DoAutoAdd, OnAutoAddBtn and the slot refresh loop.
        /// </summary>
        private const int MAX_POS = 4;
        #region 左侧信息
        /// <summary>
        /// Widget that AddEquipIcon parents the equipment icon under.
        /// </summary>
        public UIWidget m_EquipWg;
        public UILabel m_EquipNameLb;
        /// <summary>
        /// Attribute text rows written by SetEquipAtr. m_EquipAtrsGm holds the matching row
        /// objects, indexed in step with these labels and activated row by row.
        /// </summary>
        public List<UILabel> m_EquipAtrs;
        public List<GameObject> m_EquipAtrsGm;
        public UILabel m_EquipLevel;
        public UISprite m_Title;
        public UILabel m_BreakNeedIcon;

        /// <summary>
        /// Root of the level-up panel. SetLevelUpData shows it and SetBreakData hides it, while
        /// m_Break is toggled the opposite way.
        /// </summary>
        public GameObject m_UpLeve;
        /// <summary>
        /// Exp-goods slot cells. Cell j shows the goods id placed in slot j, or is set to -1 when
        /// the slot is empty.
        /// </summary>
        public List<EquipSelectCell> m_SpecLevelGoods;
        public UILabel m_LevelBtnLb;
        public UILabel m_AutoAddBtnLb;
        /// <summary>
        /// m_ExpSlider shows the real exp. m_AddScroll overlays the real exp plus the selected exp,
        /// and m_SliderValue shows that sum as text (see SetProcessBar).
        /// </summary>
        public UISlider m_ExpSlider;
        public UILabel m_SliderValue;
        public UIScrollBar m_AddScroll;
        public GameObject m_LevelMoney;
        public UILabel m_NeedMoney;
        public GameObject m_EffectPos;
        /// <summary>
        /// Shown while effects play after a level-up or break, and hidden again by EffectEnd or
        /// BreakUpIconLightRingEffect.
        /// </summary>
        public GameObject m_Lock;
        public GameObject m_UpEffect;
        public GameObject m_iconLightRing;

        public GameObject m_Break;
        public UILabel m_BreakDecsLb;
        public UILabel m_BreakBtnLb;
        public UIGrid m_BreakNeedGrid;

        public UILabel m_HaveLb;
        public UILabel m_NeedLb;
        public UILabel m_HaveMoneyLb;

        public GameObject m_iconBgEffect;
        /// <summary>
        /// The hero's fight power, captured just before a level-up or break request so the callback
        /// can show the before and after values.
        /// </summary>
        private int m_BefFightPower;

        #endregion

        private Equip m_Equip = null;
        private Hero m_hero = null;

        #region 升级信息
        /// <summary>
        /// Selected exp goods, mapping goods id to count. GetSelectedExpGoodsNum sums the counts,
        /// and DoAutoAdd keeps that sum within MAX_POS. The picker callback replaces the whole
        /// dictionary.
        /// </summary>
        private Dictionary<int, int> m_selectGoodsIds = new Dictionary<int, int>();
        /// <summary>
        /// Gold cost of the current selection. DoRefreshSelectedExpGoods computes it and OnClickUp
        /// compares it with the player's gold.
        /// </summary>
        private int sumGold;
        #endregion

        /// <summary>
        /// Replaces any earlier upgrade effect under m_UpEffect, then starts a coroutine that adds
        /// the light ring effect half a second later.
        /// </summary>
        private void OpenUpEffect()
        {
            UITools.CleanParentChlid(m_UpEffect.gameObject);
            GameObject obj = UITools.CreatEffect("zhuangbei_shengji", 5f);
            UITools.AddChildSafe(obj, m_UpEffect);
            StartCoroutine(OpenUpTxtEffect());
        }

         /// <summary>
         /// The ring holder is cleared before the new effect is added, so repeated level steps do
         /// not stack effects.
         /// </summary>
         IEnumerator OpenUpTxtEffect()
        {
            yield return new WaitForSeconds(0.5f);
            UITools.CleanParentChlid(m_iconLightRing);  
            GameObject obj = UITools.CreatEffect("zhuangbeishengji", 5f);
            UITools.AddChildSafe(obj, m_iconLightRing);
        }

        /// <summary>
        /// Options arrive as strings. A missing key leaves that id at 0, and int.Parse throws on a
        /// non-numeric value. If no equipment is found, Init is skipped and the page stays
        /// unfilled.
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
                equipId = int.Parse(m_options["equipid"]);

            Equip equip = EquipManager.Instance.GetEquipForId(heroId,equipId);
            if (equip != null) {
                this.Init(equip);
            }
        }

        /// <summary>
        /// Must run before any click handler, since they all read m_Equip and m_hero. The hero is
        /// looked up from the equipment's own HeroId.
        /// </summary>
        public void Init(Equip equip)
        {
           m_Equip = equip;
           m_hero = HeroManager.Instance.GetHero(m_Equip.HeroId);
           m_Lock.SetActive(false);
           AddEquipIcon(equip);
            SetBaseData(m_Equip, TextEffectType.None);
            this.IsShowBGEffect(true);
        }

        void AddEquipIcon(Equip cell)
        {
            EquipIcon icon = IconFact.CreateEquipIcon(cell, false);
            UITools.AddChildAutoDepth(icon.gameObject, m_EquipWg.GetComponent<UIWidget>());
            icon.ShowOutterStar = true;
            // Only the y of the outer star row is moved, to -80; x and z keep their values.
            icon.m_outterStarList.gameObject.transform.localPosition = new Vector3(icon.m_outterStarList.gameObject.transform.localPosition.x, -80, icon.m_outterStarList.gameObject.transform.localPosition.z);
        }

        /// <summary>
        /// Fills the name, attributes and level text from the given equipment, which is either the
        /// real one or a temporary copy at a preview level. With None it also clears label effects
        /// and picks the break or level-up panel; other types only rewrite the level label and
        /// leave the panels alone.
        /// </summary>
        void SetBaseData(Equip equip, TextEffectType type = TextEffectType.None)
        {
            // Quality 0 or below shows the bare name; above that the quality number is appended,
            // so quality 3 gives "Name+3". Both are wrapped in a color tag chosen for the quality.
            if (equip.QualityId <= 0)
                m_EquipNameLb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName());
            else
                m_EquipNameLb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName() + "+" + equip.QualityId);
            SetEquipAtr(equip);

            if (type == TextEffectType.None)
            {
                m_LevelMoney.SetActive(false);
                StopUILabelEffect(m_EquipLevel);
                m_EquipLevel.text = "[ffffff]" + LanguageManager.Instance.GetText("zhenRong", "level") + ":[-]     [64e591]" + equip.Level + "/" + equip.GetCanLevelUpMaxLevel() + "[-]";
                // Checks m_Equip rather than the argument, so a preview copy still gets the panel
                // that matches the real equipment.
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
                m_EquipLevel.text = "[ffffff]" + LanguageManager.Instance.GetText("zhenRong", "level") + ":[-]     [64e591]" + equip.Level + "/" + equip.GetCanLevelUpMaxLevel() + "[-]";
            }

            // Draws the bar from this equipment's exp against what its next level needs, with no
            // selected exp added. DoRefreshSelectedExpGoods calls SetProcessBar again afterwards,
            // so its overlay is what finally shows.
            SetProcessBar(equip.LevelExp, 0, equip.GetLevelUpSpecialNeedExp(equip.Level + 1));

        }

        /// <summary>
        /// Collects the attributes with a positive value among the first 32 enum values. Each gets
        /// one row, and a blend attribute with a positive extra value takes one extra row before
        /// its main row.
        /// </summary>
        void SetEquipAtr(Equip equip)
        {
            List<Attribute> atts = new List<Attribute>();
            for (int i = 0; i < 32; i++)
            {
                Attribute att = equip.GetAttribute((AttributeEnum)i);
                if (att.Value > 0)
                {
                    atts.Add(att);
                }
            }
            int index = 0;
            for(int i=0;i<atts.Count;i++)
            {

                // Example: if the second attribute is a blend with an extra value, its extra goes
                // on row 1 and its main value on row 2. Every later attribute then shifts down one
                // row through index.
                if (atts[i].ValueType==AttributeValueEnum.Blend&&atts[i].ExtraValue>0)
                {
                    m_EquipAtrsGm[i + index].SetActive(true);
                    // The effect is stopped and the text written on row i + index.
                    StopUILabelEffect(m_EquipAtrs[i + index]);
                    m_EquipAtrs[i + index].text = "[ffffff]" + atts[i].Text + ":[-]      [64e591]+" + atts[i].ExtraValue + "[-]";
                    index++;
                }
                m_EquipAtrsGm[i+index].SetActive(true);
                StopUILabelEffect(m_EquipAtrs[i + index]);
                m_EquipAtrs[i + index].text = "[ffffff]" + atts[i].Text + ":[-]      [64e591]+" + atts[i].ValueString + "[-]";

            }
        }

        /// <summary>
        /// Shows the break panel. The currency used for breaking depends on the part id, and only
        /// PVPPoint or BreakThroughMoney set the currency text and the description.
        /// </summary>
        private void SetBreakData(Equip equip)
        {
            // Equipment type 1 gets its own title sprite; every other type gets the general break
            // title.
            if (equip.Model.equipType == 1)
            {
                m_Title.spriteName = "zhuangbei_img_hujiashengpinbreak";
            }
            else
            {
                m_Title.spriteName = "zhuangbei_img_biaoti_1";
            }
            m_UpLeve.gameObject.SetActive(false);
            m_Break.gameObject.SetActive(true);
            string coinName = UICommon.GetEconomyName(Equip.GetSpecialQualityUpCoin(equip.GetPartId()));
            if (Equip.GetSpecialQualityUpCoin(equip.GetPartId()) == EconomyEnum.PVPPoint)
            {
                m_BreakNeedIcon.text = coinName;
                string place = LanguageManager.Instance.GetText("zhenRong", "equippvpPlace");
                m_BreakDecsLb.text = string.Format(LanguageManager.Instance.GetText("zhenRong", "equipBreakDecs"), coinName, place);
            }
            if (Equip.GetSpecialQualityUpCoin(equip.GetPartId()) == EconomyEnum.BreakThroughMoney)
            {
                m_BreakNeedIcon.text = coinName;
                string place = LanguageManager.Instance.GetText("zhenRong", "equipbreakPlace");
                m_BreakDecsLb.text = string.Format(LanguageManager.Instance.GetText("zhenRong", "equipBreakDecs"), coinName, place);
            }

            m_BreakBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "break");
            m_HaveLb.text = LanguageManager.Instance.GetText("zhenRong", "havePVP");
            m_NeedLb.text = LanguageManager.Instance.GetText("zhenRong", "needGoods");
            // Shows the player's balance in the currency this part uses for breaking.
            m_HaveMoneyLb.text = UserManager.Instance.GetCurPlayerEconomy(Equip.GetSpecialQualityUpCoin(equip.GetPartId())).ToString();

            SetNeedBreakGoods(equip);
        }

        /// <summary>
        /// Shows the level-up panel and marks every slot cell empty with -1. The selection
        /// dictionary itself is not cleared here.
        /// </summary>
        private void SetLevelUpData(Equip equip)
        {
            if (equip.Model.equipType == 1)
            {
                m_Title.spriteName = "zhuangbei_img_hujiajuexingUp";
            }
            else
            {
                m_Title.spriteName = "zhuangbei_img_biaoti_3";
            }
            m_UpLeve.gameObject.SetActive(true);
            m_Break.gameObject.SetActive(false);

            m_AutoAddBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "autoAdd");
            m_LevelBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "levelBtn");

            foreach (EquipSelectCell cell in m_SpecLevelGoods)
            {
                cell.Init(-1);
            }

        }

        /// <summary>
        /// Gets the items needed for the next quality (QualityId + 1). Each one gets a 72 by 72
        /// icon under the grid, and the grid is then enabled and repositioned to lay them out.
        /// </summary>
        private void SetNeedBreakGoods(Equip equip)
        {
            List<Item> needItems = equip.GetQulityUpNeedItem(equip.QualityId + 1);
            for (int i = 0; i < needItems.Count; i++)
            {
                IconTemplate icon = IconFact.CreateItemIcon(needItems[i].ClassId, needItems[i].ObjId, needItems[i].Num);
                UITools.AddChildAutoDepth(icon.gameObject, m_BreakNeedGrid.GetComponent<UIWidget>());
                icon.SetSize(72, 72);
            }
            m_BreakNeedGrid.enabled = true;
            m_BreakNeedGrid.Reposition();
        }

        /// <summary>
        /// 升级
        /// </summary>
        public void OnClickUp()
        {
            // This check uses GetMaxLevel, while the level label shows GetCanLevelUpMaxLevel.
            if (m_Equip.Level >= m_Equip.GetMaxLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxLv"));
            }
            else
            {
                if (GetSelectedExpGoodsNum() == 0)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "addNotice"));
                    return;
                }
                // sumGold comes from the last DoRefreshSelectedExpGoods, and having exactly that
                // much gold is enough.
                if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= sumGold)
                {
                    m_BefFightPower = m_hero.FightPower.BaseValue;
                    // The current level is passed as transfer data and comes back as transObj in
                    // UpCallBack, which uses it to see whether any level was gained.
                    EquipManager.Instance.LevelUp(m_Equip, GetUseItem(), UpCallBack, m_Equip.Level);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
                }
            }
        }

        /// <summary>
        /// Builds one item per selected goods id, carrying that id's count.
        /// </summary>
        private List<Item> GetUseItem()
        {
            List<Item> items = new List<Item>();
            foreach (KeyValuePair<int, int> pair in m_selectGoodsIds)
                items.Add(Item.GoodsToItem(pair.Key, pair.Value));
            return items;
        }

        /// <summary>
        /// On success with no level gained, it only redraws the view. With a gain, it plays the
        /// effect for each level and shows the fight-power box. The selection is cleared on any
        /// success; on a non-zero error code nothing changes and the selection stays.
        /// </summary>
        private void UpCallBack(int errorCode, Equip partUnit, object extraObj, object transObj)
        {
            if (errorCode == 0)
            {
                // Example: a request sent at level 5 that leaves the equipment at 7 calls
                // LevelUpEffect(5, 7), which plays steps for levels 6 and 7.
                int preLevel = (int)transObj;
                if (preLevel == partUnit.Level)
                {
                    SetBaseData(partUnit, TextEffectType.None);
                }
                else
                {
                    LevelUpEffect(preLevel, partUnit.Level);
                    BoxManager.intance.CreatPowerShowBox(m_BefFightPower, m_hero.FightPower.BaseValue);
                }
                m_selectGoodsIds.Clear();
            }

        }

        /// <summary>
        /// 突破
        /// </summary>
        public void OnClickBreak()
        {
            // IsCanBreak shows its own message whenever it returns false, so nothing more is done
            // here.
            if (IsCanBreak())
            {
                // A copy at the current quality is made before the request and passed as transfer
                // data, so BreakCallBack has the before state for the success page.
                Equip newPartUnit = EquipManager.Instance.GenerateEquipForQualityId(m_Equip, m_Equip.QualityId);
                m_BefFightPower = m_hero.FightPower.BaseValue;
                EquipManager.Instance.QualityUp(m_Equip, BreakCallBack, newPartUnit);
            }
        }

        /// <summary>
        /// Returns true only when the equipment is in quality-up state, is below max quality, the
        /// player's level reaches the limit and the goods suffice. Each failed check shows its own
        /// message.
        /// </summary>
        bool IsCanBreak()
        {
            bool isCanBreak = false;
            int playerLv = m_Equip.GetQualityUpPlayerLimitLevel();
            if (m_Equip.IsInQualityUpState())
            {
                if (m_Equip.QualityId < m_Equip.GetMaxQualityId())
                {
                    if (playerLv > UserManager.Instance.CurPlayerLevel)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unPlayerLv"));
                    }
                    else if (Equip.CheckQualityGoods(m_Equip.GetQulityUpNeed(m_Equip.QualityId + 1)))
                    {
                        isCanBreak = true;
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
                return isCanBreak;
            }
            else
            {
                // Reached only outside quality-up state. It shows the max-quality message when the
                // equipment is not in level-up state either; in level-up state it returns false
                // with no message.
                if (!m_Equip.IsInQualityUpState() && !m_Equip.IsInLevelUpState())
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxQua"));
                }
            }
            return isCanBreak;
        }

        /// <summary>
        /// On success the view is locked until the coroutine closes the page. Any other error code
        /// does nothing.
        /// </summary>
        void BreakCallBack(int errorCode, Equip equip, object extraObj, object transObj)
        {
            if (errorCode == 0)
            {
                this.m_Lock.gameObject.SetActive(true);
                // transObj is the copy made in OnClickBreak. The "as" cast gives null for any
                // other type.
                Equip preEquip = transObj as Equip;
               
                StartCoroutine(BreakUpIconLightRingEffect(preEquip,equip));

                BoxManager.intance.CreatPowerShowBox(m_BefFightPower, m_hero.FightPower.BaseValue);
            }
        }

        /// <summary>
        /// Plays the quality-up effect and waits 0.7 s. It then unlocks, closes this page and opens
        /// the success page with the before and after equipment.
        /// </summary>
        IEnumerator BreakUpIconLightRingEffect(Equip preEquip,Equip curEquip)
        {
            UITools.CleanParentChlid(m_iconLightRing);
            GameObject obj = UITools.CreatEffect("zhuangbeishengpin", 1f);
            UITools.AddChildSafe(obj, m_iconLightRing);
            yield return new WaitForSeconds(0.7f);
            this.m_Lock.gameObject.SetActive(false);
            Close();
            OpenUpgradeSucPage(preEquip, curEquip);
        }

        private void OpenUpgradeSucPage(Equip preEquip, Equip curEquip)
        {
            // InitData runs only when the opened page has the expected type.
            EquipUpgradeSucEffectPage page = UIPageManager.Instance.OpenPage("ZhenRong/EquipUpgradeSucEffectPage", string.Empty) as EquipUpgradeSucEffectPage;
            if (page != null)
            {
                page.InitData(EquipUpgradeSucEffectPage.Type.Equip_QualityUp, preEquip, curEquip);
            }
        }

        /// <summary>
        /// 点击自动添加
        /// </summary>
        public void OnAutoAddBtn()
        {
            // With nothing selected, it auto-adds if any goods are usable, or else shows where to
            // get them. With fewer than MAX_POS selected, it auto-adds only if more goods are
            // owned than selected; for example, 2 selected and 2 owned shows the tips. A full
            // selection shows the full message.
            if (m_Equip.Level >= m_Equip.GetMaxLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxLv"));
            }
            else
            {
                int selectedNum = GetSelectedExpGoodsNum();
                int canUsedNum = GetCanUsedExpGoodsNum();
                if (selectedNum == 0)
                {
                    if (canUsedNum == 0)
                    {
                        DoExpGoodsNotEnoughTips();
                    }
                    else
                    {
                        DoAutoAdd();
                    }
                }
                else if (selectedNum < MAX_POS)
                {
                    if (selectedNum < canUsedNum)
                    {
                        DoAutoAdd();
                    }
                    else
                    {
                        DoExpGoodsNotEnoughTips();
                    }
                }
                else
                {
                    DoExpGoodsHadFull();
                }
            }
        }

        /// <summary>
        /// Recomputes everything from m_selectGoodsIds: total exp, gold cost, preview level, cost
        /// label, bar and slot cells. Runs after every change to the selection.
        /// </summary>
        protected void DoRefreshSelectedExpGoods()
        {
            int sumExps = GetSelectedExpGoodsSumExps();  // 总的经验数
            // Cost scales linearly with exp. For example, 300 exp with a factor of 10 would cost
            // 3000 gold.
            sumGold = sumExps * Equip.GetSpecialLevelUpExpForGoldFactor();
            int reachLevel = m_Equip.GetSpecialLevelUpReachLevel(sumExps); // 预计能升到的等级

            // When the selection reaches a higher level, the labels show that level's values with
            // a flicker. Otherwise the real values come back.
            if (reachLevel > m_Equip.Level)
            {
                StartFlickPropText(reachLevel);
            }

            else
            {
                StopFlickPropText();
            }
            if (sumGold > 0)
            {
                m_LevelMoney.SetActive(true);
                // The cost turns red only when gold is short; an equal amount counts as enough, as
                // in OnClickUp.
                if (sumGold > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                {
                    m_NeedMoney.color = Color.red;
                }
                else
                {
                    m_NeedMoney.color = UICommon.Color_EnoughMoney;
                }
                m_NeedMoney.text = sumGold.ToString();
            }
            else
            {
                m_LevelMoney.SetActive(false);
            }

            SetProcessBar(m_Equip.LevelExp, sumExps, m_Equip.GetLevelUpSpecialNeedExp(m_Equip.Level + 1));

            // Lays the selected goods into slots in dictionary order, one slot per unit. For
            // example, {A:3, B:1} fills slots 0 to 2 with A and slot 3 with B.
            int index = 0;
            foreach (KeyValuePair<int, int> pair in m_selectGoodsIds)
            {
                for (int i = 0; i < pair.Value; i++)
                {
                    m_SpecLevelGoods[index + i].Init(pair.Key);
                }
                index += pair.Value;
            }

            //刷新未装的
            for (int j = index; j < MAX_POS; j++)
            {
                // Remaining slots up to MAX_POS are shown empty.
                m_SpecLevelGoods[j].Init(-1);
            }
        }

        /// <summary>
        /// curNum is the real exp, virtualNum the selected exp and totalNum the exp the next level
        /// needs. Example: 40, 30 and 100 give a slider of 0.4, a glow bar of 0.7 and the text
        /// "70/100"; with virtualNum 0 the glow bar is hidden.
        /// </summary>
        protected void SetProcessBar(int curNum, int virtualNum, int totalNum)
        {
            if (m_ExpSlider != null)
            {
                m_ExpSlider.value = (float)curNum / totalNum;
            }

            if (m_AddScroll != null)
            {
                //发光进度条变化即时
                if ((float)virtualNum / totalNum == 0)
                {
                    m_AddScroll.gameObject.SetActive(false);
                }
                else
                {
                    m_AddScroll.gameObject.SetActive(true);
                    m_AddScroll.barSize = (float)(virtualNum + curNum) / totalNum;
                }
            }

            if (m_SliderValue != null)
            {
                m_SliderValue.text = (virtualNum + curNum).ToString() + "/" + totalNum.ToString();
            }
        }

        /// <summary>
        /// Builds a temporary copy at the preview level and shows it with Flick type. Name and
        /// attribute rows show the copy's values while m_Equip stays unchanged.
        /// </summary>
        void StartFlickPropText(int level)
        {
            Equip tempEquip = EquipManager.Instance.GenerateEquipForLevel(m_Equip, level);
            SetBaseData(tempEquip, TextEffectType.Flick);
        }

        void StopFlickPropText()
        {
            SetBaseData(m_Equip, TextEffectType.None);
        }

        /// <summary>
        /// Adds each goods id's exp times its count. For example, two goods worth 50 each plus one
        /// worth 100 give 200.
        /// </summary>
        protected int GetSelectedExpGoodsSumExps()
        {
            int sumExps = 0;
            foreach (KeyValuePair<int, int> pair in m_selectGoodsIds)
            {
                int id = pair.Key;
                sumExps += Equip.GetExpGoodsSupplyExps(id) * pair.Value;
            }
            return sumExps;
        }

        protected int GetSelectedExpGoodsNum()
        {
            int sumNum = 0;
            foreach (int goodsNum in m_selectGoodsIds.Values)
            {
                sumNum += goodsNum;
            }
            return sumNum;
        }

        /// <summary>
        /// Opens the get-info page for the first id in the exp goods list.
        /// </summary>
        protected void DoExpGoodsNotEnoughTips()
        {
            UICommon.OpenGoodsGetInfoPage(m_Equip.GetSpecialLevelUpExpGoodsId()[0], 0);
        }

        protected void DoExpGoodsHadFull()
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "maxGoods"));
        }

        /// <summary>
        /// Greedy fill: it clears the selection, walks the owned goods in dictionary order and
        /// takes as many of each as still fit. For example, owning {A:1, B:5} gives {A:1, B:3}.
        /// </summary>
        protected void DoAutoAdd()
        {
            m_selectGoodsIds.Clear();
            Dictionary<int, int> hasExpGoodsDict = GetSpecialLevelUpExpGoodsDict();
            int needSlots = MAX_POS;
            foreach (KeyValuePair<int, int> pair in hasExpGoodsDict)
            {
                int addNum = pair.Value < needSlots ? pair.Value : needSlots;
                if (addNum > 0)
                {
                    m_selectGoodsIds.Add(pair.Key, addNum);
                    needSlots -= addNum;
                }

                if (needSlots <= 0)
                {
                    break;
                }
            }
            DoRefreshSelectedExpGoods();
        }

        // 获取背包中可被用于强化经验的物品
        protected Dictionary<int, int> GetSpecialLevelUpExpGoodsDict()
        {
            // Includes only ids with a non-zero count in the bag. A null id list gives an empty
            // dictionary.
            Dictionary<int, int> hasExpGoodsDict = new Dictionary<int, int>();
            List<int> expGoodsIds = m_Equip.GetSpecialLevelUpExpGoodsId();
            if (expGoodsIds == null)
            {
                return hasExpGoodsDict;
            }

            foreach (int id in expGoodsIds)
            {
                if (GoodsManager.Instance.GetGoodsNum(id) != 0)
                {
                    hasExpGoodsDict.Add(id, GoodsManager.Instance.GetGoodsNum(id));
                }
            }
            return hasExpGoodsDict;
        }

        /// <summary>
        /// Total count of usable goods across all ids, not the number of distinct ids.
        /// </summary>
        protected int GetCanUsedExpGoodsNum()
        {
            Dictionary<int, int> hasExpGoodsDict = GetSpecialLevelUpExpGoodsDict();
            int sumNum = 0;
            foreach (int goodsNum in hasExpGoodsDict.Values)
            {
                sumNum += goodsNum;
            }
            return sumNum;
        }

        delegate void LevelUpEffectHandle(int level);

        /// <summary>
        /// Locks the view, then starts one coroutine per level gained, staggered by 0.2 s. Going
        /// from 5 to 8 plays levels 6, 7 and 8 at 0, 0.2 and 0.4 s.
        /// </summary>
        private void LevelUpEffect(int fromLevel, int toLevel)
        {
            EffectStart();
            int orderNum = 0;
            float startTime = 0.2f;
            for (int i = fromLevel + 1; i <= toLevel; i++)
            {
                StartCoroutine(DelayToEffect(orderNum * startTime, i, DoLevelUpEffect));
                orderNum++;
            }
        }

        private void EffectStart()
        {
            if (m_Lock != null)
            {
                m_Lock.SetActive(true);
            }
        }

        /// <summary>
        /// Waits the given time, then calls the handler with the level.
        /// </summary>
        IEnumerator DelayToEffect(float time, int level, LevelUpEffectHandle handle)
        {
            yield return new WaitForSeconds(time);
            handle(level);
        }

        /// <summary>
        /// Each step shows that level's values. At the final level, equal to m_Equip.Level, the
        /// real data is redrawn and the lock is released 0.3 s later.
        /// </summary>
        private void DoLevelUpEffect(int level)
        {
            StartStrengSucEffect();
            OpenUpEffect();
            ChangePropText(level);
            if (level == m_Equip.Level)
            {
                SetBaseData(m_Equip, TextEffectType.None);
                StartCoroutine(EffectEnd());
            }
        }

        IEnumerator EffectEnd()
        {
            yield return new WaitForSeconds(0.3f);
            if (m_Lock != null)
            {
                m_Lock.SetActive(false);
            }
        }

        private void StartStrengSucEffect()
        {

        }

        private void ChangePropText(int level)
        {
            // Uses a temporary copy at the step level with Change type, so only the labels are
            // rewritten and the panel choice is untouched.
            Equip tempEquip = EquipManager.Instance.GenerateEquipForLevel(m_Equip, level);
            SetBaseData(tempEquip, TextEffectType.Change);
        }

        /// <summary>
        /// 特效类型
        /// </summary>
        protected enum TextEffectType
        {
            /// <summary>
            /// In SetBaseData, None also clears effects and chooses the panel. Flick is used for
            /// the selection preview and Change for each level step.
            /// </summary>
            None = 0,
            Flick,
            Change
        }

        /// <summary>
        /// Change runs colour and scale tweens, and Flick runs a ping-pong alpha; None does
        /// nothing.
        /// </summary>
        void EffectUILabel(UILabel lable, TextEffectType type)
        {
            switch (type)
            {
                case TextEffectType.Change:
                    ChangeUILabel(lable);
                    break;
                case TextEffectType.Flick:
                    FickUILabel(lable);
                    break;
            }
        }

        /// <summary>
        /// Resets the colour to near white and disables any TweenAlpha. A label without one only
        /// gets the colour.
        /// </summary>
        void StopUILabelEffect(UILabel lable)
        {
            lable.color = new Color(254f / 255, 1f, 254f / 255);
            TweenAlpha alpha = lable.gameObject.GetComponent<TweenAlpha>();
            if (alpha == null)
            {
                return;
            }
            alpha.enabled = false;
        }

        /// <summary>
        /// Reuses an existing TweenAlpha or adds one. It then pulses alpha between 0 and 1 every
        /// 0.8 s, back and forth, with a green tint.
        /// </summary>
        void FickUILabel(UILabel lable)
        {
            TweenAlpha alpha = lable.gameObject.GetComponent<TweenAlpha>();
            lable.color = new Color(100f / 255, 1f, 40f / 255);
            if (alpha == null)
            {
                alpha = lable.gameObject.AddComponent<TweenAlpha>();
            }
            else
            {
                alpha.enabled = true;
            }
            alpha.from = 0;
            alpha.to = 1;
            alpha.duration = 0.8f;
            alpha.style = TweenAlpha.Style.PingPong;
            alpha.PlayForward();
        }

        /// <summary>
        /// Each call adds a new TweenColor and TweenScale. They fade from green to white and shrink
        /// from 1.1 to 1 once, over 0.5 s.
        /// </summary>
        void ChangeUILabel(UILabel lable)
        {
            TweenColor color = lable.gameObject.AddComponent<TweenColor>();
            color.from = new Color(100f / 255, 1f, 40f / 255);
            color.to = Color.white;
            color.duration = 0.5f;
            color.style = TweenColor.Style.Once;
            color.method = TweenColor.Method.EaseIn;
            color.PlayForward();

            TweenScale scale = lable.gameObject.AddComponent<TweenScale>();
            scale.from = new Vector3(1.1f, 1.1f, 1f);
            scale.to = new Vector3(1f, 1f, 1f);
            scale.duration = 0.5f;
            scale.style = TweenScale.Style.Once;
            scale.PlayForward();
        }

        /// <summary>
        /// 点击 打开物品选择面板
        /// </summary>
        public void OpenSelectGoodsPage()
        {
            if (GetCanUsedExpGoodsNum() == 0)
            {
                DoExpGoodsNotEnoughTips();//点击时，提示 获得途径
            }
            else
            {
                UIPage page =UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongEquipBreakNeedPage", string.Empty);
                ZhenRongEquipBreakNeedPage p = page as ZhenRongEquipBreakNeedPage;
                if (p != null)
                {
                    // Passes the current selection, the owned goods and the callback; the picker's
                    // result comes back through SelectGoodsPageCallBack.
                    p.InitData(m_selectGoodsIds, GetSpecialLevelUpExpGoodsDict(), SelectGoodsPageCallBack);
                }
            }
        }

        /// <summary>
        /// On confirm, the picker's dictionary replaces the selection and the view is refreshed. On
        /// cancel the selection is left as it was.
        /// </summary>
        void SelectGoodsPageCallBack(bool selected, Dictionary<int, int> selectGoods)
        {
            if (selected)
            {
                this.m_selectGoodsIds = selectGoods;
                DoRefreshSelectedExpGoods();
            }
        }

        public void IsShowBGEffect(bool isShow)
        {
            UITools.CleanParentChlid(m_iconBgEffect.gameObject);
            // The effect name is built from the quality colour, so it follows the equipment's
            // current quality. The holder is cleared first so only one background effect remains.
            string effectName = "zhuangbei_beijing_" + UICommon.GetEquipQualityColor(m_Equip.QualityId) + "_fy";
            GameObject obj = UITools.CreatEffect(effectName, 0f);

            UITools.AddChildSafe(obj, m_iconBgEffect.gameObject);
            m_iconBgEffect.gameObject.SetActive(m_iconBgEffect);
        }
    }
}
