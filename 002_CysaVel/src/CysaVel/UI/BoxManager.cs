/*
 * Central factory for popup boxes, tips, fades and helper pages, reached through a lazily created
 * singleton. Most methods either open a page by name through UIPageManager or instantiate a prefab
 * with UITools.CreatObj. They then register it on a UIManager layer (ATTENTION, SCENE, NETWORK or
 * GUIDER) and call its Init. A shared counter makes each numbered box name distinct. A few pages
 * (mask, black fade, blood screen, drop items) are cached in fields and reused across calls. Team
 * boxes open only in MMO battles apart from the join request, and the quit-team tip keeps a flag
 * set until its box is answered.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class BoxManager
    {
        public delegate void BoxDel(bool done);

        private static BoxManager m_Instance;
        private long boxCount = 0;
      
        /// <summary>
        /// Built and initialised on first access; every later access returns that same instance.
        /// </summary>
        public static BoxManager intance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new BoxManager();
                    m_Instance.Init();
                }
                return m_Instance;
            }
        }



       

        /// <summary>
        /// Resets the counter; called once, when the singleton is built.
        /// </summary>
        private void Init()
        {
            boxCount = 0L;
        }

        public int LimitLevel
        {
            get;
            set;
        }

        public string QuesUrl
        {
            get;
            set;
        }

        public YesAndNoBox CreatYesAndNoBox(string yes, string no, string content, BoxDel callBack, bool isChange = false)
        {
            boxCount++;
            // The @@ suffix gives each call a page name no earlier numbered box has used.
            YesAndNoBox box = UIPageManager.Instance.OpenPage("UIBox/YesAndNoBox@@" + boxCount, string.Empty, true) as YesAndNoBox;

            box.Init(yes, no, content, callBack,isChange);
            return box;
        }

        public void CreatOneButtonBox(string btnName,string content,string title, BoxDel callBack)
        {
            boxCount++;
            OneButtonBox box = UIPageManager.Instance.OpenPage("UIBox/OneButtonBox@@" + boxCount, string.Empty, true) as OneButtonBox;
            box.Init(btnName, content, title, callBack);
        }

       

        public UINeedEcomTwoBtnBox CreatNeedEcomTwoBtnBox(string needTitle,ShowEconomyEnum needType, string needCount, string decs, BoxDel call, string title = "",string isspecial = "", string yes = "", string no = "",bool change =false)
        {
            UINeedEcomTwoBtnBox page = null;
            // With the default empty isspecial the name is numbered as usual. Otherwise the name
            // is fixed as "@@" + isspecial and the counter is left alone, so repeated calls with
            // the same key open under one name.
            if (isspecial == string.Empty)
            {
                boxCount++;
                page = UIPageManager.Instance.OpenPage("UIBox/UINeedEcomTwoBtnBox@@" + boxCount, string.Empty, true) as UINeedEcomTwoBtnBox;
                page.Init(needTitle, needType, needCount, decs, call, title, yes, no,change);
            }
            else
            {
                page = UIPageManager.Instance.OpenPage("UIBox/UINeedEcomTwoBtnBox@@" + isspecial, string.Empty, true) as UINeedEcomTwoBtnBox;
                page.Init(needTitle, needType, needCount, decs, call, title, yes, no, change);
            }
            return page;
        }

        public YesAndNoBox CreateTextTipWithTitle(string yes, string no, string title, string content, BoxDel callBack, bool isChange = false)
        {
            boxCount++;
            YesAndNoBox box = UIPageManager.Instance.OpenPage("UIBox/YesAndNoBox@@" + boxCount, string.Empty, true) as YesAndNoBox;

            box.Init(yes, no, title, content, callBack, isChange);
            return box;
        }

        /// <summary>
        /// Reuses the two-button box as a one-button tip. The left slot gets an empty label and
        /// there is no callback; then the left button is hidden and the right one moved to x = 0,
        /// keeping its y and z.
        /// </summary>
        public void CreateOneBtnTipBox(string button, string title, string content, NGUIText.Alignment align = NGUIText.Alignment.Center)
        {
            boxCount++;
            YesAndNoBox box = UIPageManager.Instance.OpenPage("UIBox/YesAndNoBox@@" + boxCount, string.Empty, true) as YesAndNoBox;

            box.Init(string.Empty, button, title, content, null);
            box.m_RightBtn.gameObject.SetActive(true);
            box.m_LeftBtn.gameObject.SetActive(false);
            Vector3 pos = box.m_RightBtn.gameObject.transform.localPosition;
            box.m_RightBtn.gameObject.transform.localPosition = new Vector3(0f, pos.y, pos.z);
            box.m_ContentLb.alignment = align;
        }

        public UIHeroAtrUpShowBox CreateAttributeUpShow(string title,string count)
        {
            // Only instantiated and initialised; unlike the pop-message boxes, it is not added to
            // a UIManager layer here.
            UIHeroAtrUpShowBox box = UITools.CreatObj("UI/Pages/UIBox/UIHeroAtrUpShowBox").GetComponent<UIHeroAtrUpShowBox>();
            box.Init(title, count);
            return box;
        }
        /// <summary>  
        /// 战斗场景中的文字提示框  
        /// </summary>  
        public GameObject CreateSceneCrushBox(string content)
        {
            CrushBox box;
            box = UITools.CreatObj("UI/Pages/UIBox/CrushBox").GetComponent<CrushBox>();
            // Parented under the battle view's word-tip anchor, so a battle view has to exist; the
            // returned GameObject lets the caller remove the tip.
            UITools.AddChild(box.gameObject, SceneManager.Instance.m_battleView.WordTipStaticAnthor);
            box.Init(content);
            return box.gameObject;
        }
        /// <summary>
        /// Same as CreatPopMsgBox but on the SCENE layer instead of ATTENTION.
        /// </summary>
        public void CreatScenePopMsgBox(string content)
        {
            PopMsgBox box = UITools.CreatObj("UI/Pages/UIBox/PopMsgBox").GetComponent<PopMsgBox>();
            // Each pop-message variant registers the panel on its layer before calling Init.
            UIManager.Instance.AddPanel(box.GetComponent<UIPanel>(),UILayerEnum.SCENE );
            box.Init(content);
        }

        public void CreatPopMsgBox(string content)
        {
            PopMsgBox box = UITools.CreatObj("UI/Pages/UIBox/PopMsgBox").GetComponent<PopMsgBox>();
            UIManager.Instance.AddPanel(box.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);

            box.Init(content);
        }

        public void CreatPopMsgBoxWithTime(string content,int delay,int duration)
        {
            PopMsgBox box = UITools.CreatObj("UI/Pages/UIBox/PopMsgBox").GetComponent<PopMsgBox>();
            UIManager.Instance.AddPanel(box.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);

            box.Init(content);
            // Delay and duration are passed after Init, on top of the plain pop-message setup.
            box.SetDelayAndDuration(delay, duration);
        }

        public void CreatPopMsgBoxWithNewY(string content, int from, int to)
        {
            PopMsgBox box = UITools.CreatObj("UI/Pages/UIBox/PopMsgBox").GetComponent<PopMsgBox>();
            UIManager.Instance.AddPanel(box.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);

            box.Init(content);
            // Passes a start and end Y for the box's position tween after Init.
            box.SetTweenPositionY(from, to);
        }

        private GameObject m_PowerShowBoxs;
        public void CreatPowerShowBox(int pre, int cur)
        {
        }

        private void CleanPowerBox()
        {
            if (m_PowerShowBoxs != null)
            {
                GameObject.DestroyImmediate(m_PowerShowBoxs.gameObject);
                m_PowerShowBoxs = null;
            }
        }

        public NewModuleOpenBox CreatModuleOpen(DictModule.Model m)
        {
            NewModuleOpenBox box = UITools.CreatObj("UI/Pages/UIBox/NewModuleOpenBox").GetComponent<NewModuleOpenBox>();
            box.Init(m);
            // Putting the module id in the object name tells several open-module boxes apart.
            box.gameObject.name = "NewModuleOpenBox@@" + m.id;
            UIAttentionPageManager.Instance.OpenPage(box, false);
            return box;
        }

        public UIGetRewardBox CreatGetRewardPage(List<Reward> r)
        {
            UIGetRewardBox box = UITools.CreatObj("UI/Pages/UIBox/UIGetRewardBox").GetComponent<UIGetRewardBox>();
            // Opened through the attention page manager before Init, whereas CreatModuleOpen
            // initialises the box first.
            UIAttentionPageManager.Instance.OpenPage(box, true);
            box.Init(r);
            return box;
        }

        public UIGetRewardBox CreatGetRewardPageAndShowNum(List<Reward> r, List<int> num)
        {
            UIGetRewardBox box = UITools.CreatObj("UI/Pages/UIBox/UIGetRewardBox").GetComponent<UIGetRewardBox>();
            UIAttentionPageManager.Instance.OpenPage(box, true);
            box.InitWithNum(r, num);
            return box;
        }

        public UIObstructBox CreatNorObstructBox(GameObject g)
        {
            UIObstructBox obs = UITools.CreatObj("UI/Pages/UIBox/UIObstructBox").GetComponent<UIObstructBox>();
            obs.gameObject.name = "NOROBS";
            // Parented under g through AddChildSafe, then switched on with SetBoxStage(true).
            UITools.AddChildSafe(obs.gameObject, g);
            obs.SetBoxStage(true);
            return obs;
        }

        #region 跳转快捷方式UIMoveObjBox在应用前弄个触发点
        public UIMoveObjBox CreatMoveObj(int moduleid)
        {
            // The fly-to shortcut is built only while the home page is current; anywhere else the
            // method returns null, so callers need to check.
            if (UIPageManager.Instance.CurPage != null && UIPageManager.Instance.CurPage.Name == "Home/UIHomePage")
            {
                UIMoveObjBox b = UITools.CreatObj("UI/Pages/UIBox/UIMoveObjBox").GetComponent<UIMoveObjBox>();
                UIManager.Instance.AddPanel(b.GetComponent<UIPanel>(), UILayerEnum.GUIDER);
                b.Init(moduleid);
                return b;
            }
            return null;
        }

        /// <summary>
        /// 技能解锁 创建一个技能图标飞到技能条上
        /// </summary>
        /// <param name="skillId">技能Id</param>
        /// <param name="toPosName">目标位置</param>
        /// <returns></returns>
        public UIMoveObjBox CreatSkillMoveObj(int skillId, string toPosName)
        {
            if (UIPageManager.Instance.CurPage != null && UIPageManager.Instance.CurPage.Name == "Home/UIHomePage")
            {
                UIMoveObjBox b = UITools.CreatObj("UI/Pages/UIBox/UIMoveObjBox").GetComponent<UIMoveObjBox>();
                UIManager.Instance.AddPanel(b.GetComponent<UIPanel>(), UILayerEnum.GUIDER);

                b.InitSkillLock(skillId, toPosName);
                return b;
            }
            return null;
        }

        /// <summary>
        /// Like CreatMoveObj, but it also returns null when the prefab or its UIMoveObjBox
        /// component is missing.
        /// </summary>
        public UIMoveObjBox CreatBtnMoveObj(GameObject obj,int moduleid)
        {
            if (UIPageManager.Instance.CurPage != null && UIPageManager.Instance.CurPage.Name == "Home/UIHomePage")
            {
                GameObject go = UITools.CreatObj("UI/Pages/UIBox/UIMoveObjBox");
                if (go != null)
                {
                    UIMoveObjBox b = go.GetComponent<UIMoveObjBox>();
                    if (b != null)
                    {
                        UIManager.Instance.AddPanel(b.GetComponent<UIPanel>(), UILayerEnum.GUIDER);
                        b.InitBtn(obj,moduleid);
                        return b;
                    }else
                    {
                        return null;
                    }
                }
                return null;
            }
            return null;
        }
        #endregion

        #region 大背景淡入淡出

        private UIMaskPanel m_MaskAni;
        public UIMaskPanel CreatMaskPanel(UIMaskPanel.MaskType t, float time)
        {
            // Recreated only when the cached panel is null or destroyed. Otherwise the same panel
            // is re-added to ATTENTION and re-initialised with the new mask type and time.
            if (m_MaskAni == null || m_MaskAni.gameObject == null)
            {
                m_MaskAni = UITools.CreatObj("UI/Pages/UIBox/UIMaskPanel").GetComponent<UIMaskPanel>();
            }
            
            UIManager.Instance.AddPanel(m_MaskAni.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);
            m_MaskAni.Init(t, time);
            return m_MaskAni;
        }
        #endregion

        public UITransSceneProgressPage CreatChangeScenePage(int count, int sceneid)
        {
            UITransSceneProgressPage page = UITools.CreatObj("UI/Pages/ScenePop/UITransSceneProgressPage").GetComponent<UITransSceneProgressPage>();

            // Initialised before it is added to the NETWORK layer.
            page.Init(count,sceneid);
            UIManager.Instance.AddPanel(page.GetComponent<UIPanel>(), UILayerEnum.NETWORK);

            return page;
        }
        #region 黑色淡入淡出页
        UIBalckAniPage m_blackPage;
        public UIBalckAniPage CreatBlackAniPage(int openType)
        {
            // The transition effect is attached only on first creation; later calls reuse the page
            // with its effect and only rerun Init and AddPanel.
            if (m_blackPage == null)
            {
                m_blackPage = UITools.CreatObj("UI/Pages/UIBox/UIBalckAniPage").GetComponent<UIBalckAniPage>();

                GameObject go = UITools.CreatEffect("ui_guochangshuimo");
                UITools.AddChild(go, m_blackPage.m_aniGm.gameObject);
            }
            m_blackPage.Init(openType);
            UIManager.Instance.AddPanel(m_blackPage.GetComponent<UIPanel>(), UILayerEnum.NETWORK);
            return m_blackPage;
        }
        #endregion

        private UIBloodSceenEffect m_bloodsceen;
        public UIBloodSceenEffect CreatBloodScreen(bool isshow)
        {
            if (m_bloodsceen == null)
            {
                m_bloodsceen = UITools.CreatObj("UI/Pages/UIBox/UIBloodSceenEffect").GetComponent<UIBloodSceenEffect>();
                // Starts hidden, so the first show request passes the activeSelf check below.
                m_bloodsceen.m_effect.gameObject.SetActive(false);
            }
            if (isshow)
            {
                // The panel is re-added only when the effect object is inactive. Hide requests
                // call IsShow(false) without touching the layer, and the same cached instance is
                // returned either way.
                if (!m_bloodsceen.m_effect.gameObject.activeSelf)
                {
                    m_bloodsceen.IsShow(isshow);
                    UIManager.Instance.AddPanel(m_bloodsceen.GetComponent<UIPanel>(), UILayerEnum.NETWORK);
                }
            }
            else
            {
                m_bloodsceen.IsShow(isshow);
            }

            return m_bloodsceen;
        }


        //升级引导页
        public bool CreatGudeNextPage(bool isCreat)
        {
            // With isCreat, the guide page opens when there is no current page or the current page
            // has a name, and true is returned. Without it, the result is false in those same
            // cases and true only for a current page whose Name is null.
            bool isCanPopNext = true;
            if (isCreat)
            {
                if (UIPageManager.Instance.CurPage != null)
                {
                    if (UIPageManager.Instance.CurPage.Name != null)
                    {
                        UIPageManager.Instance.OpenPage("UIBox/UIGuideNextStepPage", string.Empty, true);
                    }
                }
                else
                {
                    UIPageManager.Instance.OpenPage("UIBox/UIGuideNextStepPage", string.Empty, true);
                }
            }
            else
            {
                if (UIPageManager.Instance.CurPage != null)
                {
                    if (UIPageManager.Instance.CurPage.Name != null)
                    {
                        isCanPopNext = false;
                    }
                }
                else
                {
                    isCanPopNext = false;
                }
            }
            return isCanPopNext;
        }

        //了解奇遇宝箱
        public void CheckMysteryBox()
        {
            // Skipped while a guide can run. Otherwise it needs the pending flag, an MMO battle
            // and a current page, and it clears the flag so the box opens once per time the flag
            // is set.
            if (SceneManager.Instance.guideExeUnitManager.IsCanGuide())
            {
                return;
            }
            if (ShopManager.Instance.NeedShowMysteryBox && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO && UIPageManager.Instance.CurPage != null)
            {
                UIPageManager.Instance.OpenPage("UIBox/MysteryShopOpenBox", string.Empty, true);
                ShopManager.Instance.NeedShowMysteryBox = false;
            }
        }

        #region 组队
        //邀请他人入队的提示框
        public void CreateTeamRequestJoinBox(PreviewPlayerSimple player)
        {
            // Unlike the team boxes below, this one opens in any battle type.
            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(TeamMsgBoxType.RequestJoin, player);
        }

        //被邀请入队的提示框
        public void CreateTeamInviteBox(string teamid, PreviewPlayerSimple player)
        {
            // The invite, gather, tip and match-confirm boxes all return silently outside MMO
            // battles. They share one page name and differ only in TeamMsgBoxType and payload.
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(TeamMsgBoxType.Invite, player, teamid);
        }

        //弹出集合令
        public void CreateTeamGatherBox(string leadername)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(TeamMsgBoxType.Gather, leadername);
        }

        //组队后，创建各种提示框
        public void CreateTeamMemberOptionTipBox(TeamMsgBoxType type, int id)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(type, id);
        }

        //点击副本中的撮合按钮
        public void CreateTeamCopyConfirmBox(int copyid)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(TeamMsgBoxType.TeamCopy, copyid);
        }

        //点击工会副本的撮合按钮
        public void CreateUnionCopyConfirmBox(int copyid)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(TeamMsgBoxType.UnionCopy, copyid);
        }

        //点击任务撮合按钮
        public void CreateTeamTaskConfirmBox(int id)
        {
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            var box = UIPageManager.Instance.OpenPage("Team/UITeamRequestBox", string.Empty, true) as UITeamRequestBox;
            box.Init(TeamMsgBoxType.Task, id);
        }

        /// <summary>
        /// True from when the quit suggestion opens until either of its buttons is answered.
        /// </summary>
        private bool m_quitTeamTipOpenedOnce;
        //进入副本或撮合时，是否弹出过退队提示
        public bool QuitTeamTipOpenedOnce { get { return m_quitTeamTipOpenedOnce; } }

        //创建“退队推荐方式提示框”
        //如果调用者希望响应“是”的情况，则带回调参数,如要度假村退出时创建队伍
        public void CreateTeamQuitSuggestBox(Void_Void callback)
        {
            // When the player is not in a team, nothing opens and the flag keeps its value.
            if (!TeamManager.Instance.IsInTeam)
            {
                return;
            }

            m_quitTeamTipOpenedOnce = true;

            string t = LanguageManager.Instance.GetText("common", "cancel");
            string y = LanguageManager.Instance.GetText("common", "OK");
            string content = string.Format(LanguageManager.Instance.GetText("team", "TeamQuitSuggestTip"),
                TeamManager.Instance.GetPurposeText(TeamManager.Instance.TeamPurpose));

            // The cancel text fills the yes slot and the OK text the no slot, so the quit branch
            // runs when confirm is false. The callback runs only after QuitTeam, and the flag is
            // cleared on both answers.
            CreatYesAndNoBox(t, y, content, (bool confirm) =>
            {
                //只有点击“退出”时才退队
                if (!confirm)
                {
                    TeamManager.Instance.QuitTeam(TeamManager.Instance.TeamId);

                    //回调
                    if (callback != null)
                    {
                        callback();
                    }
                }

                m_quitTeamTipOpenedOnce = false;
            });
        }

        public void CreatMmoHeroDiePage(string[] arges, string title, string content, int time, UIMmoHeroDiePage.ButtonCallBack callBack, bool isAllDie)
        {
            UIMmoHeroDiePage page = UIPageManager.Instance.OpenPage("BattleUI/UIMmoHeroDiePage", string.Empty, true) as UIMmoHeroDiePage;
            page.InitOnEnter(arges, title, content, time, callBack, isAllDie);
        }
        #endregion

        public RebornNoticeBox CreatYesAndNoBoxForReborn(string yes, string no, string content, BoxDel callBack, bool isChange = false)
        {
            boxCount++;
            // Advances the shared counter although this page name is fixed, so it only shifts the
            // numbers that later boxes receive.
            RebornNoticeBox box = UIPageManager.Instance.OpenPage("UIBox/RebornNoticeBox", string.Empty, true) as RebornNoticeBox;

            box.Init(yes, no, content, callBack, isChange);
            return box;
        }

        public void CreateBigSecondsCD(int number)
        {
            UISecondsCD uiCd = UITools.CreatObj("UI/UICom/SecondsCD").GetComponent<UISecondsCD>();
            uiCd.SetNumber(number);
            // Added to ATTENTION after the number is set.
            UIManager.Instance.AddPanel(uiCd.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);
        }

        private DropItemPage m_DropItemPage;
        public DropItemPage GetDropItemPage()
        {
            // Created and added to the SCENE layer once, then reused until CloseDropItemPage.
            if (m_DropItemPage == null)
            {
                m_DropItemPage = UITools.CreatObj("UI/Pages/DropItem/DropItemPage").GetComponent<DropItemPage>();
                UIManager.Instance.AddPanel(m_DropItemPage.GetComponent<UIPanel>(), UILayerEnum.SCENE);
            }
            return m_DropItemPage;
        }

        public void CloseDropItemPage()
        {
            if (m_DropItemPage != null)
            {
                // Clearing the field after Destroy lets the next GetDropItemPage build a fresh
                // page.
                m_DropItemPage.Destroy();
                m_DropItemPage = null;
            }
        }

        public void OpenHgQuestionnairePage(long uid)
        {
        }
    }
}
