/*
 * Runs a reward floor: a top bar, labels for the paid extra opens, and a coffin model loaded
 * asynchronously. OpenGetRewardLevel asks BreakThroughManager for the floor, and
 * OnOpenGetRewardLevelCallBack then opens this page and calls Init with the current level and any
 * rewards. OnClickMoJin checks the next open's ruby price against the player's balance and
 * requests one extra reward. On success the labels refresh, the coffin plays its "idle" clip, an
 * effect is spawned and the button is disabled. Update polls that clip each frame; once it stops,
 * Update re-enables the button and starts a coroutine that shows the rewards and plays "walk".
 * OnClickNext asks for confirmation before leaving while extra opens remain.
 */
using System;
 using System.Collections;
 using System.Collections.Generic;
 using UnityEngine;
 
 namespace CysaVel.UI
 {
     public class UIFourHolesDaoDiPage : UIPage
     {
         public UILabel m_NextLb;
         public UILabel m_GetRubyLb;
         public UIWidget m_TopBarWg;
         public GameObject m_Screen;
         public GameObject m_MoJinBtn;
         public GameObject m_CostRubyObj;
         public UILabel m_CostRubyNum;
         public GameObject m_shiguan;
         public GameObject m_shiguanGm;
         public UILabel m_leftCount;
         public UIWidget m_effect;
         public UIButton m_button;
         private bool m_isPlaying = false;
         private BreakThroughLevel_GetReward m_CurLevel;
         private List<Reward> m_moJinRewards;
 
         public GameObject widget;
 
         public void Init(BreakThroughLevel_GetReward level,List<Reward> rewards = null)
         {
             // m_CurLevel must be set before InitText reads it.
             m_CurLevel = level;
             CreatTopBar();
             InitText();
             // A reward window appears only for a non-empty list; the default null shows none.
             if (rewards != null && rewards.Count > 0)
             {
                 BoxManager.intance.CreatGetRewardPage(rewards);
             }
             // The model arrives later through OnLoadShiGuanModelFinfsh, so m_shiguan stays null
             // until then.
             CreatModel();
         }
         /// <summary>
         /// 填充text内容
         /// </summary>
         private void InitText()
         {
             // The price shown is for the next open, at index count + 1; for example, with 2 of 5
             // done it is the price of open 3. Once the cap is reached, the button, the price and
             // the count are hidden instead.
             if (m_CurLevel.HaveRandRewardCount < m_CurLevel.RandRewardMaxCount)
             {
                 m_CostRubyNum.text = m_CurLevel.GetRandRewardCostRuby(m_CurLevel.HaveRandRewardCount + 1).ToString();
             }
             else
             {
                 m_MoJinBtn.gameObject.SetActive(false);
                 m_CostRubyObj.SetActive(false);
                 m_leftCount.gameObject.SetActive(false);
             }
             // The count text is written even when it is hidden; for example "(2/5)".
             m_leftCount.text = "(" + m_CurLevel.HaveRandRewardCount + "/" + m_CurLevel.RandRewardMaxCount + ")";
             m_NextLb.text = LanguageManager.Instance.GetText("breakThrough", "nextLayer");
             m_GetRubyLb.text = LanguageManager.Instance.GetText("breakThrough", "GetRubySpace");
         }
         /// <summary>
         /// 创建顶部栏
         /// </summary>
         private void CreatTopBar()
         {
             GameObject topbar_depth0 = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
             PageTopBar topbar = topbar_depth0.GetComponent<PageTopBar>();
             // The two lambdas give the top bar its close action and its ClosePagesRetainBottom
             // action.
             topbar.Init("sidifadong_txt_daodifadong", this,
                 () => { Close(); },
                 () => { ClosePagesRetainBottom(); },
                 null);
             // The top bar is parented under widget before SetAnchorByParent is called on it.
             UITools.AddChild(topbar_depth0, widget);
             topbar.SetAnchorByParent();
             GameObject topbar_depth1 = UITools.CreatObj("UI/Part/UITopBar/TopBar");
             List<TopBar.TopType> tempTop = new List<TopBar.TopType>() { TopBar.TopType.MONEY, TopBar.TopType.RUBY };
             topbar_depth1.GetComponent<TopBar>().Init(tempTop, 20f);
             // The money and ruby bar is nested inside the page top bar's root with automatic
             // depth.
             UITools.AddChildAutoDepth(topbar_depth1, topbar.m_topbarRoot);
         }
 
         public void RefreshData()
         {
             // The as cast yields null if the current level is not a BreakThroughLevel_GetReward.
             m_CurLevel = BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_GetReward;
             InitText();
         }
         private void Update()
         {
             // m_isPlaying is set by OnClickMoJinCallBack; nothing happens until the model exists
             // and has an Animation in its children.
             if (m_isPlaying && m_shiguan != null)
             {
                 Animation anim = m_shiguan.GetComponentInChildren<Animation>();
                 if (anim != null)
                 {
                     // Waits while "idle" plays; on the first frame it has stopped, the flag is
                     // cleared, the button is re-enabled and the reward coroutine starts once.
                     if(anim.IsPlaying("idle")){
                         return;
                     }
                     m_isPlaying = false;
                     m_button.enabled = !m_isPlaying;
                     StartCoroutine(OpenMoJinReward(m_moJinRewards));
                 }
             }
         }
         /// <summary>
         /// 创建石棺模型
         /// </summary>
         private void CreatModel()
         {
             // Queues an async load and starts the loader; the callback receives the loaded asset.
             ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResAsync, "Models/donghua_shiguan_1", OnLoadShiGuanModelFinfsh);
             ResLoadMgrFact.Inst().StartLoad();
         }
         private void OnLoadShiGuanModelFinfsh(string name, object gm) 
         {
             // The asset is instantiated rather than used directly, then parented, turned to a
             // fixed angle and stopped so it stays still until opened.
             m_shiguan = Instantiate(gm as UnityEngine.Object) as GameObject;
             UITools.AddChild(m_shiguan, m_shiguanGm);
             UITools.FixMaterialBug(m_shiguan);
             m_shiguan.transform.localEulerAngles = new Vector3(10f, -135f, 0f);
             StopAnim();
         }
         /// <summary>
         /// 停止石棺动画
         /// </summary>
         private void StopAnim()
         {
             if (m_shiguan != null)
             {
                 UITools.StopPlayModelAni(m_shiguan);
             }
         }
         /// <summary>
         /// 石棺播放动画
         /// </summary>
         /// <param name="animName">animName="idle"/"walk"</param>
         private void ShiGuanPlayAnim(string animName)
         {
             if (m_shiguan != null)
             {
                 GameAudioMgr.Inst.Play("openCoffin");
                 // The clip plays once rather than looping, which is what lets Update detect when
                 // "idle" has finished. The sound plays only when the model exists.
                 UITools.PlayModelAni(string.Empty, m_shiguan, WrapMode.Once, animName);
             }
         }
         //进入下一层
         public void OnClickNext()
         {
             // While extra opens remain, leaving asks for confirmation first; at the cap it goes
             // straight to the next floor.
             if (m_CurLevel.RandRewardMaxCount > m_CurLevel.HaveRandRewardCount)
             {
                 string ok = LanguageManager.Instance.GetText("common", "OKSpace");
                 string cancel = LanguageManager.Instance.GetText("common", "cancelSpace"); 
                 string title = LanguageManager.Instance.GetText("common", "notice");
                 string msg = LanguageManager.Instance.GetText("breakThrough", "isToLeaveMoJin");
                 BoxManager.intance.CreateTextTipWithTitle(ok, cancel, title, msg, (bool isDone) =>
                 {
                     if (isDone)
                     {
                         BreakThroughManager.Instance.EnterNextLevel(OnClickNextCallBack);
                     }
                 },false);
             }
             else
             {
                BreakThroughManager.Instance.EnterNextLevel(OnClickNextCallBack);
             }
         }
         public void OnClickNextCallBack(int errorCode, object extraObj, object customObj)
         {
             // On success this page closes and the main page is reopened through its static
             // helper.
             if (errorCode == 0)
             {
                 Close();
                 UIFourHolesMainPage.OpenBreakThroughMainPage();
             }
         }
         //开启显示墨晶奖励
         public void OnClickMoJin()
         {
             // Clicks are ignored while the opening animation runs.
             if (!m_isPlaying)
             {
                 if (m_CurLevel.HaveRandRewardCount < m_CurLevel.RandRewardMaxCount)
                 {
                     // The price of the next open is compared with the player's ruby balance
                     // before any request is sent; for example, a price of 50 against 40 rubies
                     // shows the not-enough notice.
                     if (m_CurLevel.GetRandRewardCostRuby(m_CurLevel.HaveRandRewardCount + 1) >
                         UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby))
                     {
                         AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                         return;
                     }
                     BreakThroughManager.Instance.OpenExtraReward(OnClickMoJinCallBack);
                 }
                 else
                 {
                     BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "moJinIsMax"));
                 }
             }
         }
 
         public void OnClickMoJinCallBack(int errorCode, object extraObj, object customObj)
         {
             if (errorCode == 0)
             {
                 // RefreshData re-reads the level from the manager, so the count and the next
                 // price reflect this open.
                 RefreshData();
                 m_moJinRewards = extraObj as List<Reward>;
                 // The animation starts only when rewards came back; an empty list leaves the
                 // button enabled and shows nothing.
                 if (m_moJinRewards.Count > 0)
                 {
                     m_isPlaying = true;
                     m_button.enabled = !m_isPlaying;
                     ShiGuanPlayAnim("idle");
                     ShowOpenEffect();
                 }
             }
         }
 
         /// <summary>
         /// Runs only after "idle" has ended. The short wait lets the reward window appear before
         /// the "walk" clip and its sound start.
         /// </summary>
         private IEnumerator OpenMoJinReward(List<Reward> rewards)
         {
             BoxManager.intance.CreatGetRewardPage(rewards);
             yield return new WaitForSeconds(0.1f);
             ShiGuanPlayAnim("walk");
         }
 
         public void ShowOpenEffect()
         {
             GameObject effOne = UITools.CreatEffect("ui_shiguan_kaiqidonghua", 5f);
             UITools.AddChildSafe(effOne, m_effect.gameObject);
             UITools.SetDepth(effOne, 10);
         }
 
 
         /// <summary>
         /// 打开地底分层领奖界面
         /// </summary>
         public static void OpenGetRewardLevel()
         {
             BreakThroughManager.Instance.GetRewardLevel(OnOpenGetRewardLevelCallBack);
         }
 
         /// <summary>
         /// The page is opened only on success, and the returned rewards are passed to Init so
         /// their window appears over the new page.
         /// </summary>
         public static void OnOpenGetRewardLevelCallBack(int errorCode, object extraObj, object customObj)
         {
             if (errorCode == 0)
             {
                 List<Reward> rewards = extraObj as List<Reward>;
                 UIFourHolesDaoDiPage page = UIPageManager.Instance.OpenPage("FourHoles/UIFourHolesDaoDiPage") as UIFourHolesDaoDiPage;
                 page.Init(BreakThroughManager.Instance.CurInfo.CurLevel as BreakThroughLevel_GetReward, rewards);
             }
         }
     }
 }
