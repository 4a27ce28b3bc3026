/*
 * Shows the detail page for one dungeon copy and runs its battle, sweep and attack-reset actions.
 * DoOpen reads the copy id from the page options, builds the top bars and fetches the FubenCopy
 * from FubenManager; Init then fills every panel from that copy. The click handlers check stars,
 * remaining daily attacks, power, VIP rights and team state before they call FubenManager. The
 * sweep and reset callbacks call Refresh, which fetches the copy again and reruns Init, so the
 * counts shown follow the server result. m_SweepCount is set by the sweep handlers and read later
 * by SweepCallBack, so a sweep request and its callback share that field.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
        public class UIFubenCopyBattlePage : UIPage
    {
        public UILabel m_NeewPhyTitle;
        public UILabel m_rewardNumTitle;
        public UILabel m_AttactTitle;
        public UILabel m_EnemyTitle;
        public UILabel m_GetTitle;
        public UILabel m_DecsTitle;

        public UILabel m_CopyTypeTitle;
        public UILabel m_CopyDecsTitle;
        public UILabel m_ConditionTitle;
        public UILabel m_SweepBtnLb;
        public UILabel m_SweepTenBtnLb;
        public UILabel m_SweepTitle;
        public UILabel m_labNeedPowerVal;
        public UILabel m_labMyPowerVal;
        public UILabel m_rewardNumLb;
        public UILabel m_BaseNameLb;
        public UILabel m_BaseTypeLb;
        public UILabel m_NeedPowerLb;
        public UILabel m_MyPowerLb;
        public UISprite m_UpSp;
        public UISprite m_DownSp;
        public UILabel m_MyUpLb;
        public UILabel m_NeedPhyLb;
        public UILabel m_AttactCountLb;
        public UILabel m_SweepCarCountLb;
        public GameObject m_sweepRoot;
        public UIGrid m_EnemyGrid;
        public UIGrid m_GetGrid;
        public UILabel m_CopyTypeLb;
        public UILabel m_CopyDecsLb;
        public UILabel m_RefreshLab;
        public GameObject m_conditionTitle;
        public List<CopyConditionCell> m_Condis;
        public GameObject m_AddTimeBtn;
        /// <summary>
        /// Parsed from the "copyid" option in DoOpen. Refresh and the sweep and reset requests
        /// reuse it, and CloseAll sets it back to 0.
        /// </summary>
        public int m_CopyId;
        private FubenCopy m_Copy;
        /// <summary>
        /// Comes from the guide option "isgoBattle". When true, ToBattle skips the hero-show page
        /// and starts the fight directly.
        /// </summary>
        private bool m_goBattle;

        public GameObject widget;
        /// <summary>
        /// Holds the number of sweeps just requested. It must keep its value until SweepCallBack
        /// reads it to build the SweepPage options.
        /// </summary>
        private int m_SweepCount;
        /************************************************************************/
        /* 父页面做的事                                                                     */
        /************************************************************************/
        protected override void DoOpen()
        {
            base.DoOpen();
            // Stays false until Init finishes. If the early return below is taken, it stays false.
            PageIsDone = false;
            m_goBattle = false;
            if(UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("isgoBattle"))
            {
                // Any nonzero number turns the flag on. The guide data is released right away, so
                // the option applies to this open only. int.Parse throws on text that is not a
                // number.
                m_goBattle = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["isgoBattle"]) == 0?false:true;
                UIPageNeedOpenManager.Instance.ReleaseGuidPageData();
            }
            // With no options there is no copy id, so the top bars, m_Copy and all panels are left
            // unset.
            if(m_options.Count == 0)
                return;

            m_CopyId = int.Parse(m_options["copyid"]);
            CreatTop();


            m_Copy = FubenManager.Instance.GetFubenCopy(m_CopyId);
            Init();
        }

        /// <summary>
        /// Runs every panel setter in order. PageIsDone is set only after all of them succeed, and
        /// then the enemy attributes for this copy are loaded under the key
        /// "copy_enemy_&lt;id&gt;".
        /// </summary>
        private void Init()
        {
            SetTitle();
            SetBaseInfo();
            SetEnemyInfo();
            SetGetGoods();
            SetFuebenDecs();
            SetStarCondition();
            SetResetAttackTimeBtn();
            PageIsDone = true;
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + m_CopyId.ToString(), null, false);
        }

        /************************************************************************/
        /* 界面信息设置                                                                     */
        /************************************************************************/
        #region 界面信息设置
        void SetBaseInfo()
        {
            m_BaseNameLb.text = m_Copy.Model.name;
            // The copy type name is wrapped in full-width parentheses.
            m_BaseTypeLb.text = "（" + UICommon.GetFubenType(m_Copy.Type) + "）";

           
            m_NeedPowerLb.text = LanguageManager.Instance.GetText("fuben","needPower");
            m_labNeedPowerVal.text =  m_Copy.Model.recommendFight.ToString();
            // Team copies show the manager-wide reward count (left/total) in place of the power
            // cost. Other copies show Model.costPower.
            if(m_Copy.Type == FubenChapterEnum.TEAM)
            {
                m_rewardNumLb.gameObject.SetActive(true);
                m_rewardNumLb.text =FubenManager.Instance.LeftNum + "/" + FubenManager.Instance.TotalNum;
            }
            else 
            {
                m_NeedPhyLb.gameObject.SetActive(true);
                m_NeedPhyLb.text = m_Copy.Model.costPower.ToString();
            }

            // Integer subtraction runs before string concatenation, so maxFightCount 5 and
            // AttackCountDay 2 give "3/5".
            m_AttactCountLb.text = m_Copy.Model.maxFightCount - m_Copy.AttackCountDay + "/" + m_Copy.Model.maxFightCount;

            
            m_MyPowerLb.text = LanguageManager.Instance.GetText("fuben", "myfgihtTitle");
            // The shortage color is set only here and is never set back to another color in this
            // method.
            if (m_Copy.Model.recommendFight > UserManager.Instance.CurPlayer.FubenFightPower )
            {
                m_labMyPowerVal.color = UICommon.Color_NoEnoughMoney;
            }
            m_labMyPowerVal.text = UserManager.Instance.CurPlayer.FubenFightPower.ToString();
            // gap is player power minus recommended power. For example, 1200 against 1000 gives
            // 200 with the up arrow, and 700 against 1000 gives -300, which shows "300" with the
            // down arrow in the shortage color. A gap of 0 hides both arrows and the label.
            int gap = UserManager.Instance.CurPlayer.FubenFightPower - m_Copy.Model.recommendFight ;
            if(gap > 0)
            {
                m_MyUpLb.gameObject.SetActive(true);
                m_UpSp.gameObject.SetActive(true);
                m_DownSp.gameObject.SetActive(false);

                m_UpSp.transform.localPosition = new Vector3(m_UpSp.transform.localPosition.x, m_UpSp.transform.localPosition.y, 0.0f);
                m_MyUpLb.text = Mathf.Abs(gap).ToString();
            }

            
            if(gap < 0)
            {
                m_MyUpLb.gameObject.SetActive(true);
                m_UpSp.gameObject.SetActive(false);
                m_DownSp.gameObject.SetActive(true);

                m_UpSp.transform.localPosition = new Vector3(m_UpSp.transform.localPosition.x, m_UpSp.transform.localPosition.y, 180.0f);
                m_MyUpLb.text = Mathf.Abs(gap).ToString();
                m_MyUpLb.color = UICommon.Color_NoEnoughMoney;
            }

            if(gap == 0)
            {
                m_MyUpLb.gameObject.SetActive(false);
                m_UpSp.gameObject.SetActive(false);
                m_DownSp.gameObject.SetActive(false);
            }

        }

        void SetEnemyInfo()
        {
            // Removes earlier icons first, so Refresh does not add duplicates.
            UITools.CleanParentChlid(m_EnemyGrid.gameObject);
            // A null enemy list leaves the grid empty and skips the Reposition call.
            if( m_Copy.Model.enemyTeam == null )
            {
                return;
            }
            foreach( var id in m_Copy.Model.enemyTeam)
            {
                var enemyModel = FubenCopy.GetCopyEnemyModel(id);
                // Enemy ids with no model are skipped without an icon.
                if(enemyModel  != null )
                {
                    var icon = IconFact.CreateHeroIcon(enemyModel.heroid,enemyModel.level,enemyModel.quality,enemyModel.star,null);
                    UITools.AddChild(icon.gameObject, m_EnemyGrid.gameObject);
                    icon.EnableCollider = true;
                    // Adding UIDragScrollView to the icon frame lets a drag that starts on the
                    // icon still scroll the surrounding NGUI scroll view.
                    icon.m_frame.gameObject.AddComponent<UIDragScrollView>();
                    icon.SetIconScale(0.8f,0.8f,0.8f);
                    icon.SetShowMonsterTip(id);
                    if(FubenCopy.EnemyModelIsBoos(enemyModel.id))
                    {
                        icon.ShowBoss = true;
                    }
                }
            }

            // Enables the grid and repositions it so that the icons added above are laid out.
            m_EnemyGrid.enabled = true;
            m_EnemyGrid.Reposition();
        }

        void SetGetGoods()
        {
            UITools.CleanParentChlid(m_GetGrid.gameObject);
            var rewards = m_Copy.GetDrops();
            foreach (var reward in rewards)
            {

                // Only drops of the Goods class, plus the one object id tested here, become icons.
                // All other drop classes are skipped.
                if (reward.ClassId == (int)DictClassEnum.Goods || reward.ObjId == 246)
                {
                    ItemIcon item = IconFact.CreateItemIcon(reward, false);
                    UITools.SetDepth(item.gameObject, 20);
                    UITools.AddChild(item.gameObject, m_GetGrid.gameObject);
                    item.m_frame.gameObject.AddComponent<UIDragScrollView>();
                    item.SetSize(80.0f, 80.0f);
                    // Marks first-clear drops, and SetNumShow(false) hides the stack count.
                    item.SetFirstDropShow(reward.IsFirstDrop);
                    item.SetShowGoodsTip();
                    item.SetNumShow(false);
                }
            }
            m_GetGrid.enabled = true;
            m_GetGrid.Reposition();
        }

        void SetFuebenDecs()
        {
            m_CopyTypeLb.text = m_Copy.Model.playDesc;
            m_CopyDecsTitle.text = LanguageManager.Instance.GetText("fuben", "decs") + " "+ m_Copy.Model.desc;
            m_RefreshLab.text  = LanguageManager.Instance.GetText("fuben", "refreshTime");
        }

        void SetStarCondition()
        {
            // Hides every condition cell first. This way a copy with fewer targets does not keep
            // cells left over from an earlier Init.
            ConditionFalse();
            // Team copies have no star targets and no sweep, so both sections are hidden.
            if(m_Copy.Type == FubenChapterEnum.TEAM)
            {
                m_conditionTitle.SetActive(false);
                m_sweepRoot.SetActive(false);
                return;
            }
            // Target i fills cell i, so this assumes no more targets than there are entries in
            // m_Condis. A larger count would index past the end of the list.
            for( int i = 0 ; i < m_Copy.GetFubenTargets().Count  ; i++ )
            {
               m_Condis[i].gameObject.SetActive(true);
               m_Condis[i].Init(m_Copy.GetFubenTargets()[i].IsFinished,m_Copy.GetFubenTargets()[i].Desc);
            }
        }

        void SetResetAttackTimeBtn()
        {
            m_AddTimeBtn.gameObject.SetActive(false);
            // The add-attempts button shows only when the copy supports resets, all daily attacks
            // are used, and resets are still left. For example, with ResetCountDay 1 and
            // ResetMaxCountDay 2 it shows; with 2 and 2 it stays hidden.
            if(m_Copy.IsSupportResetCount() && m_Copy.AttackMaxCount <= m_Copy.AttackCountDay)
            {
                m_AddTimeBtn.gameObject.SetActive(m_Copy.ResetCountDay < m_Copy.ResetMaxCountDay);
            }
        }

        void ConditionFalse()
        {
            foreach (var condi  in m_Condis )
            {
                condi.gameObject.SetActive(false);
            }
        }

        #endregion
        /************************************************************************/
        /* etc                                                                      */
        /************************************************************************/
       
        

        void CreatTop()
        {
            // Builds the page top bar with Close and ClosePagesRetainBottom as its handlers. It
            // then nests a resource bar showing power, money and ruby inside the bar's
            // m_topbarRoot.
            GameObject PageTopBar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = PageTopBar.GetComponent<PageTopBar>();
            pageTopBar.Init("fuben_img_01",this,Close,ClosePagesRetainBottom,null);   
            UITools.AddChild(PageTopBar,widget);
            pageTopBar.SetAnchorByParent();

            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            List<TopBar.TopType> lefttopType = new List<TopBar.TopType>
            {
                TopBar.TopType.Power,
                TopBar.TopType.MONEY,
                TopBar.TopType.RUBY
            };  
            topbar.GetComponent<TopBar>().Init(lefttopType,20f,TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topbar,pageTopBar.m_topbarRoot);

        }


        private void SetTitle()
        {
            if(m_Copy.Type == FubenChapterEnum.TEAM)
            {
                m_rewardNumTitle.gameObject.SetActive(true);
                m_rewardNumTitle.text = LanguageManager.Instance.GetText("fuben", "rewardNum"); 
            }
            else 
            {
                m_NeewPhyTitle.gameObject.SetActive(true);
                m_NeewPhyTitle.text = LanguageManager.Instance.GetText("fuben", "needPhy");     
            }
            m_AttactTitle.text = LanguageManager.Instance.GetText("fuben", "attactTitle"); 
            m_EnemyTitle.text  = LanguageManager.Instance.GetText("fuben", "enemTitle");    
            m_GetTitle.text    = LanguageManager.Instance.GetText("fuben", "getTitle");     
            m_DecsTitle.text   = LanguageManager.Instance.GetText("fuben", "decsTitle");    

            m_CopyTypeTitle.text= LanguageManager.Instance.GetText("fuben", "decsType");    
            m_ConditionTitle.text = LanguageManager.Instance.GetText("fuben", "conditionTitle");    
            m_SweepBtnLb.text = LanguageManager.Instance.GetText("fuben", "sweepBtn");       
            // Only NORMAL and ELITER copies get a label on the multi-sweep button. Other types
            // keep whatever text it already had.
            if(m_Copy.Type == FubenChapterEnum.NORMAL)
                m_SweepTenBtnLb.text = LanguageManager.Instance.GetText("fuben", "sweepTen");  

            if(m_Copy.Type == FubenChapterEnum.ELITER)
            {
               m_SweepTenBtnLb.text = LanguageManager.Instance.GetText("fuben", "sweepThree");  
            }   
            m_SweepTitle.text  = LanguageManager.Instance.GetText("fuben", "sweepTitle");       
        }

        public void Refresh()
        {
            // Fetches the copy again instead of reusing m_Copy, so counts changed by a sweep or
            // reset show up after Init reruns.
            m_Copy = FubenManager.Instance.GetFubenCopy(m_CopyId);
            Init();
        }


        /************************************************************************/
        /* click 事件                                                                     */
        /************************************************************************/
        #region click事件
        /// <summary>
        /// 一次扫荡
        /// </summary>
        public void OnClickSweep()
        {
            // Reads a fresh copy from the manager. The checks run in this order: three stars, at
            // least one attempt left, then costPower × 1 within current power.
            FubenCopy copy = FubenManager.Instance.GetFubenCopy(m_CopyId);
            m_SweepCount = 1;
            if(copy.StarNum >= 3)
            {
                //有次数
                if(copy.AttackMaxCount - copy.AttackCountDay >= m_SweepCount && m_SweepCount > 0)
                {
                    if(copy.Model.costPower * m_SweepCount <= UserManager.Instance.CurPlayer.CurPower)
                    {
                        FubenManager.Instance.JumpCopy(m_CopyId, m_SweepCount, SweepCallBack, null);
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noPower"));
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "haveNoTime"));
                }
            }
            else
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "notGetThreeStar"));
        }


        /// <summary>
        /// 十次扫荡
        /// </summary>
        public void OnClickSweepTen()
        {
            FubenCopy copy = FubenManager.Instance.GetFubenCopy(m_CopyId);
            // The count is the number of attempts left, capped at 10. For example, max 20 with 14
            // used gives 6. When none are left the count is 0 or less, and the check below shows
            // "haveNoTime".
            m_SweepCount = ((copy.AttackMaxCount - copy.AttackCountDay) <= 10) ? (copy.AttackMaxCount - copy.AttackCountDay) : 10;
            if(copy.StarNum >= 3)
            {
                //有次数
				if ((copy.AttackMaxCount - copy.AttackCountDay >= m_SweepCount) && (m_SweepCount > 0))
                {
                    // The VIP right is checked only after stars and attempts pass. If the VIP
                    // level is too low, a recharge prompt opens instead.
                    if(VipManager.Instance.GetVipRight_BoolValue(DictVipRightEnum.OpenFubenSweepTen,-1))
                    {
                        // The total cost must fit in current power. For example, 6 power per run ×
                        // 6 sweeps = 36.
                        if(copy.Model.costPower * m_SweepCount <= UserManager.Instance.CurPlayer.CurPower)
                        {
                            FubenManager.Instance.JumpCopy(m_CopyId, m_SweepCount, SweepCallBack, null);
                        }
                        else
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noPower"));
                        }
                    }
                    else
					{//VIP等级不足
						AttentionVipLvIsNotEnoughForSweepTen();
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "haveNoTime"));
                }
            }
            else
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "notGetThreeStar"));
        }


        /// <summary>
        /// 扫荡回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="extraObj"></param>
        public void SweepCallBack(int errorCode,object extraObj,object customObj)
        {
            // Nonzero error codes are ignored here.
            if (errorCode == 0)
            {
                // The SweepPage options carry the same count and copy id that were sent in the
                // request.
                UIPage page = UIPageManager.Instance.OpenPage("Fuben/SweepPage", "sweepCount=" + m_SweepCount.ToString()+ "&copyId=" + m_CopyId.ToString(), true);
                if (page)//Open之后Done并不为真，所以在这里做数据加载
                {
                    // The page is already open, so the data is loaded here. Refresh updates this
                    // page's counts before the jump results are handed to SweepPage.
                    Refresh();
                    SweepPage sweepPage = page as SweepPage;
                    List<FubenJumpInfo> info = extraObj as List<FubenJumpInfo>;
                    sweepPage.InitData(info);

                    BoxManager.intance.CheckMysteryBox();
                }
            }
        }


        /// <summary>
        /// 开启战斗
        /// </summary>
        public void BeginBattle()
        {
            // Checks run in this order: daily attempts, the team-copy branch, the team-quit
            // suggestion, then power.
            if (m_Copy.AttackCountDay >= m_Copy.AttackMaxCount)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "noCount"));
            }
            else
            {
                if (m_Copy.Type == FubenChapterEnum.TEAM)
                {
                    // The team copy id is stored first so the team flow can use it. Only the
                    // leader can open the team page ready to start. A member gets a notice box,
                    // and a player outside a team gets the team option box.
                    TeamManager.Instance.LastTeamCopyId = m_Copy.Id;

                    if (TeamManager.Instance.IsInTeam)
                    {
                        if (TeamManager.Instance.IsMyselfLeader())
                        {
                            UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.Team_Copy + "&ready=1", true);
                        }
                        else
                        {
                            BoxManager.intance.CreatOneButtonBox(LanguageManager.Instance.GetText("common", "OK"), LanguageManager.Instance.GetText("team", "notLeaderTip"), string.Empty, null);
                        }
                    }
                    else
                    {
                        BoxManager.intance.CreateTeamMemberOptionTipBox(TeamMsgBoxType.SelfTeamCopy, m_Copy.Id);
                    }
                    return;
                }

                // While the player is in a team, a quit suggestion box is shown with BeginBattle
                // as its callback, so the checks run again afterward. This branch is skipped once
                // QuitTeamTipOpenedOnce is true.
                if (TeamManager.Instance.IsInTeam && !BoxManager.intance.QuitTeamTipOpenedOnce)
                {
                    BoxManager.intance.CreateTeamQuitSuggestBox(BeginBattle);
                    return;
                }

                if (UserManager.Instance.CurPlayer.CurPower >= m_Copy.Model.costPower)
                {
                    ToBattle();
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "nopower"));
                }
            }
        }

        /// <summary>
        /// 进入战斗
        /// </summary>
        private void ToBattle()
        {
            // The guide flag sends the fight request straight to FubenManager. Otherwise the
            // hero-show page opens with type=1 and this copy id.
            if (m_goBattle)
            {
                FubenManager.Instance.FightCopy(m_Copy.Id, null, null);
            }
            else
            {
                UIBattleShowHero.CreatUIBattleShow(delegate()
                {
                    UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=1&copyId=" + m_Copy.Id, true);
                });
            }
        }


        public void OnResetEliteFubenTimesCostTip()
        {
            string title = LanguageManager.Instance.GetText("common", "notice");
            string msg = LanguageManager.Instance.GetText("fuben", "buyEliteTimeNeedRuby");

            // The ruby cost comes from the copy itself. OnResetEliteTime receives the answer from
            // the two-button box.
            string needValue = m_Copy.GetResetCostRuby().ToString();
            string opration = LanguageManager.Instance.GetText("skill", "isBuy");

            BoxManager.intance.CreatNeedEcomTwoBtnBox(msg,ShowEconomyEnum.Ruby, needValue,opration,OnResetEliteTime,title,string.Empty, string.Empty,string.Empty,false);
        }

        /// <summary>
        /// Declining does nothing. On accept, ruby and VIP level are checked again before the reset
        /// request is sent.
        /// </summary>
        public void OnResetEliteTime(bool isYes)
        {
            if(!isYes)
                return;
            if(m_Copy.GetResetCostRuby() > UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby))
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                return;
            }

            // The player's VIP level must be at least the integer value of the BuyEliteCount
            // right.
            if(VipManager.Instance.CurPlayerVipLevel <VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.BuyEliteCount,-1) )
            {
                AttentionManager.AttentionVipLvIsNotEnough();
                return;
            }

            FubenManager.Instance.ResetCopyCount(m_CopyId,OnResetEliteTimeCallBack, null);
        }

        public void OnResetEliteTimeCallBack(int errorCode,object extraObj,object customObj)
        {
            // Only a zero error code triggers Refresh, which redraws the counts and the
            // add-attempts button.
            if(errorCode != 0)
                return;

            Refresh();
        }

        public void CloseAll()
        {
            // Clears the copy id before closing the page.
            m_CopyId = 0;
            Close();
        }
        #endregion

        /// <summary>
        /// Builds the recharge prompt shown when the VIP level is too low for the multi-sweep. The
        /// message is formatted with the needed VIP level and the ruby still needed.
        /// </summary>
        void AttentionVipLvIsNotEnoughForSweepTen()
        {
            //右二确定：进入充值界面，X元宝升级VIP，达到 VIP
			string go = LanguageManager.Instance.GetText("common", "Go");
            //右二取消:关闭按钮
			string cancel = LanguageManager.Instance.GetText("common", "cancel");
            //钮名称：提示
			string noticeTitle = LanguageManager.Instance.GetText("common", "notice");
			string des = LanguageManager.Instance.GetText("fuben", "sweepTenVipTip");

			DictVipRight.Model model = VipManager.GetVipRightModel((int)DictVipRightEnum.OpenFubenSweepTen);

			int needVipLevel = 0;
			for (int i=0;i<model.vipParams.Count;i++)
			{
				// The needed level is the index of the first nonzero entry in vipParams. For
				// example, ["0","0","1"] gives 2. If every entry is zero, the level stays 0.
				if(float.Parse(model.vipParams[i]) != 0)
				{
					needVipLevel = i;
					break;
				}
			}

			// The result is the ruby total required for that level minus the ruby already
			// recharged. For example, 500 required with 120 recharged gives 380.
			long needMoney = VipManager.Instance.GetNeedRechargeRubyForVipLevel(needVipLevel)-VipManager.Instance.RechargeRuby;

			// The format string takes the level as both {0} and {2} and the ruby amount as {1}.
			des = string.Format(des,needVipLevel,needMoney,needVipLevel);

			BoxManager.intance.CreateTextTipWithTitle(cancel, go, noticeTitle, des, delegate(bool done)
            {
                // The payment page opens only when the box callback reports false.
                if(!done)
                {
					// 打开充值页面
					UIPaymentPage.CreatePage();                    
                }                
            },false);
        }
    }

}
