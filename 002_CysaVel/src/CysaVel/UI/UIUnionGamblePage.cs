/*
 * Drives the union dice page from the shared UnionManager.Instance.CurUnionGambleInfo: state 0
 * shows the play panel, and state 1 shows the dice row with the current rewards and change
 * buttons. Play and change both send PlayUnionGamble. On success RecvPlayResult refreshes the top
 * and rewards, PlayAni shows the NPC model and particle, and a timer then starts ShowResult to lay
 * out and roll the dice. m_lastNvdiCount carries the zero-face count from the previous roll, which
 * ShowResult uses as the number of leading dice left unrolled. Finishing sends
 * FinishPlayUnionGamble and rebuilds the page from the new state.
 */
namespace CysaVel.UI
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using PB;

    /// <summary>
    /// 牛魔探宝＋每日最佳赌骰子 界面
    /// </summary>
    public class UIUnionGamblePage : UIPage
    {
        public List<UILabel> m_fixedLabels;
        public UILabel m_rewardLab;//“奖励”
        public UILabel m_playTimes;
        public UILabel m_freeChangeTimes;
        public UILabel m_rightBtnWord;
        public UILabel m_leftFreeChangeTimes;
        public UILabel m_costRubyCount;
        public UILabel m_dailyBest;

        public GameObject m_costRubyRoot;
        public GameObject m_playRoot;
        public GameObject m_resultRoot;//赌骰子结果（排成一排显示5个骰子）
        public UIGrid m_resultGrid;

        public GameObject m_boneItemPref;
        public GameObject m_animationRoot;
        public GameObject m_npcRoot;
        public GameObject m_particleRoot;
        public UITextureWrap m_npcBg;

        public List<UISprite> m_rewardIcons;
        public List<UILabel> m_rewardLabels;
        public UIGrid m_rGoodsGrid;
        public GameObject m_rGoodsPref;

        private GameObject m_npcAni;
        /// <summary>
        /// Set to 0 by OnPlayBtn and RefreshPage, and to the zero-face count at the end of each
        /// ShowResult. OnChangeBtn keeps it, so after a change that many leading dice keep their
        /// face.
        /// </summary>
        private int m_lastNvdiCount = 0;//上次出现的女底个数

        protected override void DoOpen()
        {
            base.DoOpen();
            this.Init();
        }
        public override void DoClose()
        {
            base.DoClose();
            // Removing the pending timer keeps its callback from hiding panels and starting
            // ShowResult after the page has closed.
            if (m_timerId != -1)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Each key fills the fixed label at the same index, so m_fixedLabels must hold at most
            // six entries.
            string[] keys = new string[]
            {
                "reward",
                "playTimes",
                "freeChangeTimes",
                "reward",
                "playFinish",
                "playGamble"
            };
            for (int i = 0; i < this.m_fixedLabels.Count; i++)
            {
                this.m_fixedLabels[i].text = LanguageManager.Instance.GetText("union", keys[i]);
            }

            this.RefreshPage();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshPage()
        {
            // All three panels are hidden first and the state then picks one to show; a null info
            // or an unknown state leaves all of them hidden.
            this.m_resultRoot.SetActive(false);
            this.m_playRoot.SetActive(false);
            this.m_animationRoot.SetActive(false);
            this.m_npcBg.ResourcePath = "UltraSkillBg/01";

            UnionGambleInfo unionGambleInfo = UnionManager.Instance.CurUnionGambleInfo;
            if (unionGambleInfo != null)
            {
                RefreshTop(unionGambleInfo);//刷新顶部内容

                switch (unionGambleInfo.gambleState)
                {
                    case 0://未选择
                        this.m_playRoot.SetActive(true);
                        break;
                    case 1://已经选择完成(已经赌了)
                        this.m_resultRoot.SetActive(true);
                        this.RefreshRewardAndButtons(unionGambleInfo);
                        // Rebuilding restarts the zero-face count, counting every result equal to
                        // 0 in the list; e.g. results 0,4,0,2,6 give 2.
                        this.m_lastNvdiCount = 0;
                        UITools.CleanParentChlid(this.m_resultGrid.gameObject);
                        for (int i = 0; i < unionGambleInfo.gambleResultList.Count; i++)
                        {
                            GameObject obj = UITools.CreatObj(m_boneItemPref);
                            obj.SetActive(true);
                            this.m_resultGrid.AddChild(obj.transform);
                            // Show is called without animation, so reopening the page shows the
                            // finished result at once.
                            obj.GetComponent<UIUnionGambleBone>().Show(unionGambleInfo.gambleResultList[i]);
                            obj.transform.localScale = Vector3.one;

                            if (unionGambleInfo.gambleResultList[i] == 0)
                            {
                                m_lastNvdiCount++;
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Makes two passes over the result list. The first creates every die, showing the first
        /// m_lastNvdiCount faces at once and the rest as placeholders 0.15 s apart. The second
        /// rolls each remaining die 0.3 s apart. With five dice and a count of 2, dice 0 and 1
        /// appear finished, and dice 2 to 4 appear as placeholders and then roll in turn.
        /// </summary>
        IEnumerator ShowResult()
        {
            m_resultRoot.SetActive(true);
            UITools.CleanParentChlid(this.m_resultGrid.gameObject);

            UnionGambleInfo gambleInfo = UnionManager.Instance.CurUnionGambleInfo;
            List<UIUnionGambleBone> bones = new List<UIUnionGambleBone>();
            
            for (int i = 0; i < gambleInfo.gambleResultList.Count; i++)
            {
                GameObject bone = UITools.CreatObj(m_boneItemPref);
                bone.SetActive(true);
                this.m_resultGrid.AddChild(bone.transform);
                bone.transform.localScale = Vector3.one; 
                bones.Add(bone.GetComponent<UIUnionGambleBone>());

                if (i < m_lastNvdiCount)
                {
                    bones[i].Show(gambleInfo.gambleResultList[i]);
                }
                else
                {
                    bone.GetComponent<UIUnionGambleBone>().ShowHuaban();
                    yield return new WaitForSeconds(0.15f); 
                }
            }

            // The new count includes zeros at any position. It is stored only after the last roll
            // has started, so a coroutine stopped earlier leaves the old count.
            int newNvdiCount = 0;
            for (int i = 0; i < gambleInfo.gambleResultList.Count; i++)
            {
                if (i >= m_lastNvdiCount)
                {
                    bones[i].ShowWithAni(gambleInfo.gambleResultList[i]);
                    yield return new WaitForSeconds(0.3f);
                }

                if(gambleInfo.gambleResultList[i] == 0)
                {
                    newNvdiCount ++;
                }
            }

            m_lastNvdiCount = newNvdiCount;
        }

        /// <summary>
        /// 刷新底部的“奖励”内容和换牌按钮
        /// </summary>
        /// <param name="unionGambleInfo"></param>
        private void RefreshRewardAndButtons(UnionGambleInfo unionGambleInfo)
        {

            // Clearing every slot first keeps slots unused by this reward list hidden;
            // m_rewardLabels needs at least as many entries as m_rewardIcons.
            for (int j = 0; j < m_rewardIcons.Count; j++)
            {
                this.m_rewardIcons[j].gameObject.SetActive(false);
                this.m_rewardLabels[j].text = string.Empty;
            }
            int index = 0;

            UITools.CleanParentChlid(m_rGoodsGrid.gameObject);
            // Currency rewards fill the fixed icon slots in list order, and an amount of zero or
            // less, or any reward once the slots are full, is skipped. Each goods reward gets a
            // new cell in m_rGoodsGrid holding a half-scale goods icon with a tip.
            foreach (SelectedItem i in unionGambleInfo.curRewardList)
            {
                LogFact.Inst().LogMsg(i.classId + "," + i.objId);

                if (i.classId == (int)DictClassEnum.Player) //奖励的是虚拟货币
                {
                    if (index < m_rewardIcons.Count && i.number > 0)
                    {
                        this.m_rewardIcons[index].gameObject.SetActive(true);
                        this.m_rewardIcons[index].spriteName = UICommon.GetEconomySprName(i.objId);
                        this.m_rewardIcons[index].MakePixelPerfect();
                        this.m_rewardIcons[index].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        this.m_rewardLabels[index].text = i.number.ToString();
                        index++;
                    }
                }
                else if (i.classId == (int)DictClassEnum.Goods) //奖励的是道具
                {
                    GameObject go = UITools.CreatObj(m_rGoodsPref);
                    UITools.AddChild(go, this.m_rGoodsGrid.gameObject);
                    go.SetActive(true);
                    go.transform.FindChild("Count").GetComponent<UILabel>().text = i.number.ToString();

                    GoodsIcon icon = IconFact.CreateGoodsIcon(i.objId, null);
                    icon.SetShowGoodsTip();
                    UITools.AddChildAutoDepth(icon.gameObject, go.GetComponent<UIWidget>());

                    const float changeScale = 0.5f;
                    icon.transform.localScale = new Vector3(changeScale, changeScale, changeScale);
                }
            }
            // Reposition lays out the goods cells just added.
            this.m_rGoodsGrid.Reposition();
            // With free changes left, the button shows the free-change text and a count such as
            // "(2/3)" and hides the ruby cost. Otherwise it shows the ruby text and cost and
            // clears the count.
            if (unionGambleInfo.leftFreeReplayCount > 0)
            {
                //这里点击时候继续玩，刷新记录的暂时保存的赌骰子结果
                this.m_rightBtnWord.text = LanguageManager.Instance.GetText("union", "freeChange");
                this.m_leftFreeChangeTimes.text = "(" + unionGambleInfo.leftFreeReplayCount + "/" + unionGambleInfo.allFreeReplayCount + ")";
                this.m_costRubyRoot.SetActive(false);
            }
            else
            {
                this.m_rightBtnWord.text = LanguageManager.Instance.GetText("union", "rubyChange");
                this.m_costRubyRoot.SetActive(true);
                this.m_costRubyCount.text = unionGambleInfo.moneyReplayCost.ToString();
                this.m_leftFreeChangeTimes.text = string.Empty;
            }
        }

        /// <summary>
        /// 刷新顶部的提示
        /// </summary>
        /// <param name="unionGambleInfo"></param>
        private void RefreshTop(UnionGambleInfo unionGambleInfo)
        {
            // The play count shows remaining over total, e.g. "3/5".
            this.m_playTimes.text = unionGambleInfo.leftPlayCount + "/" + unionGambleInfo.allPlayCount;
            this.m_freeChangeTimes.text = unionGambleInfo.leftFreeReplayCount.ToString();

            this.m_rewardLab.text = LanguageManager.Instance.GetText("union", "gambleRewardIntro");
            //刷新“每日最佳”
            this.m_dailyBest.text = string.Empty;
            // The daily-best text is filled only when a record exists; the localized format
            // receives the nickname and the two numbers in that order.
            if (unionGambleInfo.dailyBest != null)
            {
                this.m_dailyBest.text = string.Format(LanguageManager.Instance.GetText("union", "dailyBest"), unionGambleInfo.dailyBest.playerInfo.nickName, unionGambleInfo.dailyBest.number, unionGambleInfo.dailyBest.number2);
            }
            
        }

        /// <summary>
        ///打开UI界面
        /// </summary>
        public static void OpenUnionGamblePage()
        {
            // The page opens only after this request succeeds, so Init and RefreshPage read
            // freshly fetched info.
            UnionManager.Instance.GetUnionGambleInfo((suc, obj1, obj2) =>
            {
                if (suc == 0)
                {
                    UIPageManager.Instance.OpenPage("Union/UIUnionGamblePage");
                }
            });
        }

        /// <summary>
        /// 跟换模型
        /// </summary>
        private void CreatModel()
        {
            // The model loads asynchronously, and OnLoadBuliangshuaiFinfsh places it once loading
            // ends.
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResAsync, "Models/nvdi", OnLoadBuliangshuaiFinfsh);
            ResLoadMgrFact.Inst().StartLoad(null);
        }

        private void OnLoadBuliangshuaiFinfsh(string name, System.Object gm)
        {
            // A null result places nothing. Otherwise the instance goes under m_npcRoot on the
            // UIModel layer, is turned to a fixed angle and plays the "zhishaizi" clip once, using
            // the resource name of hero model 20.
            if (null != gm)
            {
                GameObject obj = GameObject.Instantiate(gm as UnityEngine.Object) as GameObject;

                // 导入对象
                UITools.AddChild(obj, this.m_npcRoot);
                UITools.SetLayer(obj, "UIModel", true);
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localEulerAngles = new Vector3(-4f, 170f, 0.8f);

                //播放动画
                const int unionNpcID = 20;
                DictHero.Model m_model = DictDataManager.Instance.dictHero.GetModel(unionNpcID);
                UITools.PlayModelAni(m_model.resoureName, obj, UnityEngine.WrapMode.Once, "zhishaizi");
            }
        }

        /// <summary>
        /// 播放赌骰子动画
        /// </summary>
        private void PlayAni()
        {
            // Earlier models and particles are cleared first, because each play adds a new model
            // and a new particle.
            UITools.CleanParentChlid(this.m_npcRoot);
            UITools.CleanParentChlid(this.m_particleRoot);
            this.m_resultRoot.SetActive(false);
            this.m_animationRoot.SetActive(true);

            this.CreatModel();

            GameObject particleObj = UITools.CreatObj("Effect/UI/zhishaizi_01");
            if (particleObj != null)
            {
                UITools.AddChildSafe(particleObj, this.m_particleRoot);
                particleObj.transform.localScale = Vector3.one;
                particleObj.transform.localPosition = Vector3.zero;
                particleObj.SetActive(true);
            }

            // When the timer fires, the callback hides the animation and play panels, removes this
            // timer and sets m_timerId back to -1. It then stops any coroutine left from an
            // earlier roll before starting ShowResult.
            m_timerId  = TimerFactory.GetInstance().CreateAndStart(1030, (str) =>
            {
                this.m_animationRoot.SetActive(false);

                if(m_timerId != -1)
                {
                    TimerFactory.GetInstance().Remove(m_timerId);
                    m_timerId = -1;
                }
                this.m_playRoot.SetActive(false);

                this.StopAllCoroutines();
                StartCoroutine(ShowResult());
                
            });
        }

        //定时器id（这里为了删除 定时器 和 删除协程 不报错）
        private int m_timerId  = -1;

        /// <summary>
        /// 回调方法 点击“玩”按钮触发
        /// </summary>
        public void OnPlayBtn()
        {
            // A count of zero or less only shows a message and sends nothing. Otherwise the
            // zero-face count is reset, so the coming roll animates every die.
            UnionGambleInfo unionGambleInfo = UnionManager.Instance.CurUnionGambleInfo;
            if (unionGambleInfo.leftPlayCount <= 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "playTimesUseoff"));
                return;
            }
            m_lastNvdiCount = 0;
            UnionManager.Instance.PlayUnionGamble(this.RecvPlayResult);
        }

        /// <summary>
        /// 收到服务器的赌骰子响应回调，将赌骰子结果暂时存下
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        private void RecvPlayResult(int suc, object obj1, object obj2)
        {
            // Non-zero codes leave the page unchanged; on success the top and reward parts are
            // refreshed before the animation starts.
            if (suc == 0)
            {
                UnionGambleInfo unionGambleInfo = UnionManager.Instance.CurUnionGambleInfo;
                if (unionGambleInfo != null)
                {
                    this.RefreshTop(unionGambleInfo); 
                    this.RefreshRewardAndButtons(unionGambleInfo);
                }  
                this.PlayAni();
            }
        }

        /// <summary>
        /// 回调方法 点击“续玩”按钮触发
        /// </summary>
        public void OnFinishBtn()
        {
            // The reply is handled by RecvFinishGamble, which rebuilds the page on success.
            UnionManager.Instance.FinishPlayUnionGamble(RecvFinishGamble);
        }

        /// <summary>
        /// 收到服务器的结束赌骰子响应回调，将猜骰子结果显示
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        private void RecvFinishGamble(int suc, object obj1, object obj2)
        {
            if (suc == 0)
            {
                // RefreshPage then hides every panel again and shows the one the new gamble state
                // selects.
                this.m_resultRoot.SetActive(false);
                this.m_playRoot.SetActive(true);
                this.RefreshPage();
            }
        }

        /// <summary>
        /// 回调方法 点击“换一换”按钮触发
        /// 说明：如果是免费换牌，则扣"换牌"次数，"换牌次数"属性可以暂时隐去
        ///       如果是花费砖石换牌，类似快速赌骰子获得立马赌骰子结果，也就是说：扣"每日赌的次数"，并直接赌了一次骰子
        /// </summary>
        public void OnChangeBtn()
        {
            UnionGambleInfo unionGambleInfo = UnionManager.Instance.CurUnionGambleInfo;
            // The request is blocked only when no free changes remain and the ruby cost exceeds
            // the player's ruby. For example, a cost of 20 with 15 ruby shows the no-ruby message,
            // while any free change left skips the ruby check.
            if (unionGambleInfo.leftFreeReplayCount <= 0 && unionGambleInfo.moneyReplayCost > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
                return;
            }
            UnionManager.Instance.PlayUnionGamble(this.RecvPlayResult);
        }

        /// <summary>
        /// 回调方法 点击“牛魔探宝奖励规则”按钮触发
        /// </summary>
        public void OnRuleBtn()
        {
            UIPageManager.Instance.OpenPage("Union/UIUnionGambleRulePage");
        }

        /// <summary>
        /// 回调方法 点击“查看赌骰子排行榜”按钮触发（打开每日最佳论坛排行榜界面）
        /// </summary>
        public void OnRankBtn()
        {
            UIPageNeedOpenManager.OpenRankPage((int)(UIRankPage.ShowType.UNIONLUCK));
        }
    }

}
