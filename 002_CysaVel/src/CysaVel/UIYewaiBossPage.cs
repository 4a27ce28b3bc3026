/*
 * The field boss page. Two tabs list bosses without and with limits, each entry as a
 * FieldBossItem, and the selected boss shows as a posed 3D model with its level, death state,
 * refresh texts and reward boxes. CreatYeWaiBossPage is the entry point: it checks the module
 * unlock, fetches boss info, and opens the page only on success. DoOpen builds the top bars,
 * starts the timers, and gives the tab control the bosstype index and OnTabChange. Selections go
 * through OnItemSelect, which swaps the model and updates the arrows. OnClickGo routes to team or
 * solo entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using CysaVel.UI;

namespace CysaVel
{
    public class UIYewaiBossPage : UIPage
    {
        /// <summary>
        /// The values match the tab indices in OnTabChange: 0 loads NoLimitBossInfo and 1 loads
        /// LimitYewaiBossInfo.
        /// </summary>
        public enum BossType
        {
            NoLimitBoss=0,
            LimitBoss=1
        }


        public UIGrid m_grid;

        public UIWidget m_topBarAnchor;
       
        private FieldBossItem m_curSelectItem;

        private GameObject m_curHero;

        public UIScrollView m_scrol;

        public UILabel m_labTitle;
        public UILabel m_heroName;

        public UILabel m_dripDesc;
        public UILabel m_nolimitFreshDecs;
        public UILabel m_limitleftcoutDecs;              
        public UILabel m_limitfreshDesc;
        public UILabel m_noLevCanReward;

        public GameObject m_heroAnchor;
        public GameObject m_btnLeft;
        public GameObject m_btnRight;
        public List<UIWidget> m_anchors;

        public UIWidget m_dropNode;

        public UISprite m_isdie;
        public GameObject m_goBtn;

        public CysaVel.UI.UITab m_tab;

        public List<FieldBossItem> m_bossItemList;
        public UITable m_table;

        public GameObject m_jionReward;
        public GameObject m_killReward;

        /// <summary>
        /// m_TimerId uses 0 to mean "no timer", while m_TimerId1 uses -1; DoClose and OnDestroy
        /// check each against its own value.
        /// </summary>
        int m_TimerId=0;
        public GameObject m_doubleRewardGm;
        public UILabel m_doubleTitle;
        public UILabel m_doubleDecs;
        BossType m_Type;
        public GameObject widget;

        /// <summary>
        /// Holds the scene enemy id of the shown boss, not its boss id.
        /// </summary>
        int bossid;
        /// <summary>
        /// The record of the boss now on display; the reward flags and OnClickGo read it.
        /// </summary>
        YewaiBossData m_showBossData;

        int m_TimerId1 = -1;

        protected override void DoOpen()
        {
            base.DoOpen();
            m_labTitle.text = LanguageManager.Instance.GetText("yewaiboss", "title");
            m_limitfreshDesc.text = YeWaiBossManager.Instance.LimitNoRefreshTineDecs;
            m_dripDesc.text = LanguageManager.Instance.GetText("yewaiboss", "dripdecs");
            m_nolimitFreshDecs.text = YeWaiBossManager.Instance.NoLimitNoRefreshTineDecs;
            m_doubleTitle.text = LanguageManager.Instance.GetText("yewaiboss", "doubleTitle");
            // SetZoffset runs from a timer with a 0 delay. The id is kept so DoClose or OnDestroy
            // can remove the timer.
            m_TimerId1=TimerFactory.GetInstance().CreateAndStart(0, new Void_String((s) => {
                SetZoffset();
            }), false, false, true);
            CreatTap();
            SetTab();
            // Called once directly so the double-reward banner is right before the first
            // one-second tick of the timer below.
            RefreshTime(string.Empty);
            m_TimerId=TimerFactory.GetInstance().CreateAndStart(1000, new Void_String(RefreshTime),true, false,true);
        }

        void RefreshTime(string s)
        {
            string decs = YeWaiBossManager.Instance.DouleRewardTimeDecs;
            // An empty description hides the double-reward banner; otherwise the banner is shown
            // and its text updated on each tick. The activeSelf checks skip SetActive calls that
            // would change nothing.
            if (decs!=string.Empty)
            {
                if (!m_doubleRewardGm.gameObject.activeSelf)
                {
                    m_doubleRewardGm.gameObject.SetActive(true);
                }
                m_doubleDecs.text = decs;
            }
            else
            {
                if (m_doubleRewardGm.gameObject.activeSelf)
                {
                    m_doubleRewardGm.gameObject.SetActive(false);
                }
            }
        }

        void SetTab()
        {
            m_Type = BossType.NoLimitBoss;
            // Without a bosstype option, the NoLimitBoss tab (index 0) is used; the parsed integer
            // is cast straight to BossType.
            if (m_options.ContainsKey("bosstype"))
            {
                int aType = int.Parse(m_options["bosstype"]);
                m_Type = (BossType)aType;
            }
            m_tab.Init((int)m_Type, OnTabChange);
        }

        void CreatTap()
        {
            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar bar_script = topbar.GetComponent<UI.PageTopBar>();
            // The back and close buttons both just close the page.
            bar_script.Init("pu_txt_yewaiboss_1", this,()=> { OnBackClick(); }, () => { OnCloseClick(); });
            UITools.AddChild(topbar, widget);
            bar_script.SetAnchorByParent();

            GameObject go = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            go.GetComponent<UI.TopBar>().Init(new List<UI.TopBar.TopType> { UI.TopBar.TopType.MONEY, 
                UI.TopBar.TopType.RUBY }, 20);
            UITools.AddChildAutoDepth(go, bar_script.m_topbarRoot);
    }

        void SetZoffset()
        {
            // Moves the page to z 800 and the drop node to z -600 in local space.
            this.gameObject.transform.localPosition = new Vector3(0, 0, 800);
            m_dropNode.gameObject.transform.localPosition = new Vector3(0, 0, -600);
        }

        public override void DoClose()
        {
            // Removes both timers, empties the item list, returns the shown model to the pool, and
            // releases YeWaiBossManager before the base close runs.
            if(m_TimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_TimerId);
            }
            if (m_TimerId1 != -1)
            {
                TimerFactory.GetInstance().Remove(m_TimerId1);
                m_TimerId1 = -1;
            }
            m_bossItemList.Clear();
            UnloadHero();
            YeWaiBossManager.Release();
            base.DoClose();      
        }
        private void OnDestroy()
        {
            if (m_TimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_TimerId);
            }
            if (m_TimerId1 != -1)
            {
                TimerFactory.GetInstance().Remove(m_TimerId1);
                m_TimerId1 = -1;
            }
        }

        public static void CreatYeWaiBossPage()
        {
            // Nothing opens while the module is locked. Otherwise the page opens from the
            // callback, and only after a SUCCESS response, so the boss lists are filled first.
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Outskirts_boss))
            {
                YeWaiBossManager.Instance.GetYewaiBossInfo(CreatYewaiBossCallBack, null);
            }
        }

        public static void CreatYewaiBossCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == (int)DictNetErrorEnum.SUCCESS)
            {
                UIPageManager.Instance.OpenPage("YewaiBoss/UIYewaiBossPage", string.Empty, true);
            }
        }

        bool OnTabChange(int index)
        {
            
            // Both tabs return the current model to the pool before rebuilding the list. Any other
            // index does nothing but still returns true.
            switch(index)
            {                
                case 0:                  
                    UnloadHero();
                    LoadItems(YeWaiBossManager.Instance.NoLimitBossInfo);
                    break;
                case 1:                    
                    UnloadHero();
                    LoadItems(YeWaiBossManager.Instance.LimitYewaiBossInfo);
                    break;
            }
            return true;
        }
        private void LoadItems(List<YewaiBossData> bosses)
        {
            // Old entries are cleared even when the list is null; in that case the method returns
            // with the grid empty.
            UITools.CleanParentChlid(m_grid.gameObject);
            if (bosses==null)
            {
                return;
            }
            m_bossItemList = new List<FieldBossItem>();
            // Sorts the manager's list in place by the table's sortid using
            // UITools.SortFromBigToSmall, so the manager's list keeps this order too.
            bosses.Sort((YewaiBossData b1, YewaiBossData b2) =>
            {
                var dict1 = DictDataManager.Instance.dictBossEnemy.Dict[b1.bossid];
                var dict2 = DictDataManager.Instance.dictBossEnemy.Dict[b2.bossid];
                return UITools.SortFromBigToSmall(dict1.sortid, dict2.sortid);
            });
            for (int i=0;i<bosses.Count;i++)
            {
                var dictInfo = DictDataManager.Instance.dictBossEnemy.Dict[bosses[i].bossid];
                GameObject bossItem = UITools.CreatObj("UI/Pages/YewaiBoss/FieldBossItem");
                FieldBossItem bi = bossItem.GetComponent<FieldBossItem>();
                bi.m_page = this;
                // m_idx is the sorted position and equals the item's index in m_bossItemList,
                // which the arrow buttons rely on.
                bi.m_idx = i;
                bi.InitData(bosses[i]);
                // The first sorted boss is selected and its model is shown; the other entries
                // start deselected.
                if(i==0)
                {
                    ShowHero(dictInfo);
                    m_curSelectItem = bi;
                    bi.SetSelected(true);
                }
                else
                {
                    bi.SetSelected(false);
                }
                m_grid.AddChild(bossItem.transform);
                bossItem.transform.localScale = Vector3.one; ;
                m_bossItemList.Add(bi);
            }

            // The arrows are updated once the list is complete, because FreshArrowBtn compares
            // against m_bossItemList.Count.
            FreshArrowBtn();
            m_grid.Reposition();

            m_scrol.ResetPosition();

        }

        /// <summary>
        /// Finds the boss's YewaiBossData by searching the limit list and then the no-limit list; a
        /// match in the second list wins. It sets the death marker, builds the pooled model with
        /// default equipment, poses it, and then refreshes the refresh texts and reward buttons.
        /// </summary>
        public void ShowHero(DictBossEnemy.Model bossEnemy)
        {
            foreach (var data in YeWaiBossManager.Instance.LimitYewaiBossInfo)
            {
                if (data.bossid == bossEnemy.id)
                {
                    m_showBossData = data;
                    break;
                }
            }
            foreach (var data in YeWaiBossManager.Instance.NoLimitBossInfo)
            {
                if (data.bossid == bossEnemy.id)
                {
                    m_showBossData = data;
                    break;
                }
            }
            // An isdie of 0 shows the m_isdie sprite, the same test FieldBossItem uses for its
            // "die" text.
            if (m_showBossData.isdie == 0)
            {
                m_isdie.gameObject.SetActive(true);
            }
            else
            {
                m_isdie.gameObject.SetActive(false);
            }
            bossid = bossEnemy.sceneEnemyId;
            var sceneEnemy = DictDataManager.Instance.dictSceneEnemy.GetModel(bossEnemy.sceneEnemyId);
            var heroModel = DictDataManager.Instance.dictHero.GetModel(sceneEnemy.heroid);
            var dictSceneData = DictCommonAttributeManager.Instance.GetMemeryModel(sceneEnemy.commonMonsterID);
            m_heroName.text = sceneEnemy.name + "（" + dictSceneData.level.ToString() + LanguageManager.Instance.GetText("CommonLangue", "level") + "）";
            string resoure = "Models/" + heroModel.resoureName;
            var hero = GameObjectPoolManager.Instance.GetGameObjectDirect(resoure, true);
            // Only equipment with a non-zero resId changes the model. BatchChangeEquip queues each
            // change, and StartBatchChange applies them together.
            Dictionary<int, Equip> equipList = EquipManager.Instance.GenerateHeroDefaultEquips(heroModel.id);
            var ec = EquipChangeMgr.Clone();
            if (equipList != null)
            {
                foreach (var equip in equipList.Values)
                {
                    if (equip.Model.resId != 0)
                    {
                        ec.BatchChangeEquip(hero, equip.Model.partUnitId, equip.Model.resId, (EEquipType)(equip.Model.equipType), 1.0f, true);
                    }
                }
            }
            ec.StartBatchChange(false);
            // Puts the model on the UIModel layer with a base pose: y -166, z -140, scale 140,
            // turned 180 degrees about Y. SetHeroModelScaleAndPos then applies the adjustments for
            // that hero.
            UITools.SetLayer(hero, "UIModel", true);
            UITools.FixMaterialBug(hero);
            hero.transform.parent = m_heroAnchor.transform;
            hero.transform.localPosition = new Vector3(0, -166f, -140);
            hero.transform.localScale = Vector3.one * 140f;
            hero.transform.localEulerAngles = new Vector3(0f, 180f, 0);
            var heroAnimation = hero.GetComponentInChildren<Animation>();
            // The idle animation loops for as long as the model is shown.
            heroAnimation.wrapMode = WrapMode.Loop;
            var animationName = "idle";
            heroAnimation.Play(animationName);

            m_curHero = hero;

            // 设置英雄缩放比例和偏移值
            UICommon.SetHeroModelScaleAndPos(m_curHero, heroModel.id, Hero.HeroModelUseType.YewaiBoss);
            ShowFreshDecsAndGetGoods(m_showBossData);
        }

        void ShowFreshDecsAndGetGoods(YewaiBossData data)
        {
            if (data==null)
            {
                return;
            }
            // Limit bosses show the remaining count and the limit refresh text, and no-limit
            // bosses show only their refresh text. A count of 0 or less shows the nocangetGoods
            // text. A count of 2 is wrapped in its own color tag and placed in the cangetGoods
            // format.
            if (data.isLimitBoss)
            {
               
                m_nolimitFreshDecs.gameObject.SetActive(false);
                m_limitleftcoutDecs.gameObject.SetActive(true);
                m_limitfreshDesc.gameObject.SetActive(true);
                if (YeWaiBossManager.Instance.LimitBossLeftCout<=0)
                {
                    m_limitleftcoutDecs.text = "[c9534d]" + LanguageManager.Instance.GetText("yewaiboss", "nocangetGoods") + "[-]";
                }
                else
                {
                    string count = "[e3c355]" + YeWaiBossManager.Instance.LimitBossLeftCout + "[-]";
                    m_limitleftcoutDecs.text = string.Format("[c9534d]" + LanguageManager.Instance.GetText("yewaiboss", "cangetGoods") + "[-]", count);
                }
                
            }else
            {
                m_nolimitFreshDecs.gameObject.SetActive(true);
                m_limitleftcoutDecs.gameObject.SetActive(false);
                m_limitfreshDesc.gameObject.SetActive(false);
            }
            RefreshGetGoodsLv(data);
            // Each reward box button shows only when its list is non-null and non-empty.
            m_jionReward.gameObject.SetActive( data.jionReward != null && data.jionReward.Count > 0);
            m_killReward.gameObject.SetActive(data.dropReward != null && data.dropReward.Count > 0);
            
        }

        void RefreshGetGoodsLv(YewaiBossData data)
        {
            // The result decides the level warning: -1 and 0 hide it, 1 shows the uplev text, and
            // 2 shows the lowlev text. Any other value leaves the label as it is.
            int result = YeWaiBossManager.Instance.IsCanGetGoodsCondi(data.bossid);
            switch(result)
            {
                case -1:                    
                case 0:
                    m_noLevCanReward.gameObject.SetActive(false);
                    break;
                case 1:
                    m_noLevCanReward.gameObject.SetActive(true);
                    m_noLevCanReward.text = LanguageManager.Instance.GetText("yewaiboss", "uplev");
                    break;
                case 2:
                    m_noLevCanReward.gameObject.SetActive(true);
                    m_noLevCanReward.text = LanguageManager.Instance.GetText("yewaiboss", "lowlev");
                    break;
            }
        }

        public void UnloadHero()
        {            
            // Does nothing when no model has been shown yet.
            if (m_curHero != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_curHero);
            }
        }

        public void OnRuleClick()
        {          
            UIPageManager.Instance.OpenPage("Fuben/UICommonHelpPage", "content=" + LanguageManager.Instance.GetText("wildBoss", "rule"));
        }

        public void OnItemSelect(FieldBossItem item)
        {
            // Clicking the item already selected does nothing, so the model is not rebuilt.
            if (m_curSelectItem == item)
            {
                return;
            }

            // The old model goes back to the pool before ShowHero builds the new one; then the
            // selection flags swap and the arrows update.
            UnloadHero();
            m_curSelectItem.SetSelected(false);
            ShowHero(item.m_data);
            m_curSelectItem = item;
            item.SetSelected(true);
            FreshArrowBtn();
        }

        public void OnClickJoinBox()
        {
            OpenBoxPage(true);
        }

        public void OnClickDropBox()
        {
            OpenBoxPage(false);
        }

        void OpenBoxPage(bool isjoin)
        {
            if (m_curSelectItem == null)
            {
                return;
            }
            // Looks up the data again in the manager by the selected boss id, opens the box as an
            // attention page, and then gives it the join or drop list. The box's Init does nothing
            // with a null list.
            YewaiBossData data = YeWaiBossManager.Instance.GetYewaiBossDataByBossId(m_curSelectItem.m_data.id);
            if (data==null)
            {
                return;
            }
            var page= UITools.CreatObj("UI/Pages/UIBox/UIYewaiBossBoxPage").GetComponent<UI.UIYewaiBossBoxPage>();
            UIAttentionPageManager.Instance.OpenPage(page, true);
            List<Reward> rewardList = new List<Reward>();
            if (isjoin)
            {
                rewardList = data.jionReward;
            }
            else
            {
                rewardList = data.dropReward;
            }

            page.Init(rewardList);
            
        }

        public void OnCloseClick()
        {
            Close();
        }

        public void OnBackClick()
        {
            Close();
        }

        public void OnLeftClick()
        {
            if (null == m_curSelectItem)
            {
                return;
            }
            // The arrows step through m_bossItemList by m_idx. FreshArrowBtn hides the left arrow
            // at index 0 and the right arrow at the last index, so a visible arrow only leads to a
            // valid index.
            int index = m_curSelectItem.m_idx - 1;
            OnItemSelect(m_bossItemList[index]);
        }

        public void OnRightClick()
        {
            if (null == m_curSelectItem)
            {
                return;
            }
            int index = m_curSelectItem.m_idx + 1;
            OnItemSelect(m_bossItemList[index]);
        }

        public void FreshArrowBtn()
        {
            if (null == m_curSelectItem)
            {
                return;
            }
            // Example: with 4 items and index 3 selected, the left arrow shows and the right arrow
            // is hidden.
            m_btnLeft.SetActive((m_curSelectItem.m_idx == 0) ? false : true);
            m_btnRight.SetActive((m_curSelectItem.m_idx == m_bossItemList.Count-1) ? false : true);
        }

        public void OnClickGo()
        {    
            // Stores the boss id as the team's last boss. In a team, only the leader opens the
            // team page with the MMO_Battle purpose and ready=1, and other members get a tip.
            // Outside a team, an option box for this boss opens.
            if (m_showBossData != null)
            {
                TeamManager.Instance.LastBossId = m_showBossData.bossid;
                if (TeamManager.Instance.IsInTeam)
                {
                    if (TeamManager.Instance.IsMyselfLeader())
                    {                 
                        UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.MMO_Battle + "&ready=1");                        
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
                    }
                }
                else
                {
                    BoxManager.intance.CreateTeamMemberOptionTipBox(TeamMsgBoxType.SelfYewaiBoss, m_showBossData.bossid);
                }
            }    
        }
    }
}
