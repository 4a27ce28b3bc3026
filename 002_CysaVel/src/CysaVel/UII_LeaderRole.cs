/*
 * Drives a leader-role panel. It decides which buttons show, opens the team, leader-change and
 * KeFu pages, refreshes HP and MP about once a second, and fills a grid with icons for type 1
 * buffs on the leader. Start sets the kefu button by language and battle type, and sets the
 * leader-change button by reborn permission, battle type and module unlock. ShowBuff builds icons
 * from the battle view's ForeverBuffs and registers them in BuffManager. ShowCurBuff adds icons
 * from a given list or from BuffManager's saved copy, but only until ShowBuff has added an icon,
 * because both read the shared flag.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;
using System;
namespace CysaVel
{
    public class UII_LeaderRole : MonoBehaviour
    {
        public UITexture headPic;
        public UILabel levelTxt;
        public CysaVel.UI.UIRedTip m_redTip;
        public GameObject changeLeaderBtn;
        public GameObject kefuBtn;
        public CatchHpSlider hpSlider;
        public UISlider mpSlider;
        public UILabel mpTxt;
        public UILabel fightPowerTxt;

        public GameObject m_BubHero;//气泡
        public UITexture bubheadPic;//气泡头像
        public UISlider bubslider;//气泡经验条
        public UISlider bubmpSlider;//气泡能量条
        public GameObject bubBigEffect;// 气泡大招

        public UISprite infoBgPic;
        public UIWidget InfoNode;

        public GameObject effect;

        public UIScrollView m_buffScrollView;
        public UIGrid m_buffGrid;
        public bool m_isHpMpHidden;

        public UIHomePage m_homepage;
        public LeaderRoleCtrl m_ctrl;

        public GameObject m_buff;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        private float catchTime = 2f;

        /// <summary>
        /// Set by other code; while it is true, Update calls ReFresh about once a second.
        /// </summary>
        public bool isGo = false;
        /// <summary>
        /// Seconds left until the next refresh. It is restarted at 1 instead of carrying the
        /// overshoot, so with 0.3-second frames a refresh happens every 4 frames, 1.2 seconds
        /// apart.
        /// </summary>
        private float cooltime = 1f;
        int m_sceneId;

        static UIBattleShowBase.InitCallBack aif;

        /// <summary>
        /// True until ShowBuff adds its first icon. Nothing here sets it back, so ShowCurBuff does
        /// nothing after that point.
        /// </summary>
        bool flag = true;

        /// <summary>
        /// ShowBuff replaces this with the battle view's ForeverBuffs, so afterwards both names
        /// refer to the same dictionary object.
        /// </summary>
        Dictionary<long, InstBuffData> buffList = new Dictionary<long, InstBuffData>();
        /// <summary>
        /// Ids added by the latest ShowBuff call. They are cleared at its start and used only to
        /// decide whether the grid needs repositioning.
        /// </summary>
        List<int> longBuffId = new List<int>();

        // Use this for initialization
        void Start()
        {
            buffList.Clear();
            // 云南渠道登录延用之前的客服界面
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN) && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                kefuBtn.SetActive(true);
            }
            else
            {
                kefuBtn.SetActive(false);
            }
            // The leader-change button shows only when team reborn is allowed, the battle type is
            // none of the three listed, and CHANGE_MMO_CAPTAIN is unlocked; every other case hides
            // it.
            if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn && SceneManager.Instance.battleType != DictBattleTypeEnum.RexueBattle && SceneManager.Instance.battleType != DictBattleTypeEnum.CountryBattle
                && SceneManager.Instance.battleType != DictBattleTypeEnum.DragonTreasure)
            {
                if (ModuleManager.Instance.IsUnlock(DictModuleEnum.CHANGE_MMO_CAPTAIN))
                {
                    changeLeaderBtn.gameObject.SetActive(true);
                }
                else
                {
                    changeLeaderBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                changeLeaderBtn.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 点击隐藏hp和mp按钮
        /// </summary>
        public void ToggleHpMpHidden()
        {
            // Acts only when the owner page's exact runtime type is UIHomePage; a subclass fails
            // this comparison.
            if (null == m_ctrl.ownerPage || m_ctrl.ownerPage.GetType() != typeof(UIHomePage))
            {
                return;
            }
            // Reads the stored option (false if absent), writes its negation, then sends the event
            // so listeners can apply the new state. No widget is touched here.
            bool canHidden = m_ctrl.ownerPage.GetBoolOptionValue("bOtherBtnOpen", false);

            m_ctrl.ownerPage.SetBoolOptionValue("bOtherBtnOpen", !canHidden);

            SEvt_UI_ToggleHomePageOtherBtns sendValue = new SEvt_UI_ToggleHomePageOtherBtns();
            SceneEventManager.SendEvent(sendValue);
        }

        public void ChangeLeader()
        {
            // With a fake model the leader cannot change, so only a message is shown.
            if (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorModel.IsFakeModel)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "nochange"));
                return;
            }
            if (!SceneManager.Instance.IsMainPlayerInBattling)
            {
                // Outside battle, the leader-change page opens with type=7 from the callback that
                // runs once the battle show has been created.
                UIBattleShowHero.CreatUIBattleShow(() =>
                {
                    BoxManager.intance.CreatBlackAniPage(1);
                    UIPageManager.Instance.OpenPage("Fuben/UIBattleShowHero", "type=7", true);
                });
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("battle", "isbattling"));
            }
        }

        public void OnClickTeamBtn()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM))
            {
                if (!SceneManager.Instance.IsMainPlayerInBattling)
                {
                    UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty, true);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("battle", "isbattling"));
                }
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (isGo == true)
            {
                cooltime -= Time.deltaTime;
                if (cooltime < 0)
                {
                    ReFresh();
                    cooltime = 1f;
                }
            }
        }

        private void ReFresh()
        {
            if (m_ctrl != null)
            {
                m_ctrl.RefreshMainHeroHpMpChanged();
            }
        }

        public void ShowBuff()
        {
            DictScene.Model scenemodel = SceneManager.Instance.GetCurMmoSceneData();
            if (scenemodel != null)
            {
                // If no scene data is found, m_sceneId keeps its previous value (0 before any
                // assignment), and that value is also compared in ShowCurBuff.
                m_sceneId = scenemodel.sence_id;
            }
            longBuffId.Clear();
            Battle.ViewActor mainPlayer = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            long mainPlayerId = mainPlayer.manager.MainHeroGUID;
            long objGuId = SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid;
            buffList = SceneManager.Instance.m_battleView.ForeverBuffs;
            // Returns without touching the grid when there are no buffs, so icons from earlier
            // calls remain.
            if (buffList.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<long, InstBuffData> pair in buffList)
            {
                long uid = pair.Value.uid;
                int buffId = pair.Value.bufferId;
                long targetUid = pair.Value.targetUid;
                // A buff counts as the leader's if its target matches either the main hero GUID or
                // the player object's objGuid.
                if (mainPlayerId == targetUid || objGuId == targetUid)
                {
                    DictHeroSkillReleaseBuff.Model changeData = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffId);
                    if (changeData != null)
                    {
                        // Only type 1 buffs with a non-empty icon name get an icon. ClearCopy is
                        // called before each check, and the two Copy calls below run for every
                        // matched buff that has data, whatever its type.
                        if (changeData.buffType == 1 && changeData.buffIconName.Length > 0)
                        {
                            BuffManager.Instance().ClearCopy();
                            List<int> longBuffIds = BuffManager.Instance().GetLongBuffId();
                            // Ids already registered in BuffManager are skipped, which stops
                            // repeated calls from duplicating icons; a null list skips the icon
                            // entirely.
                            if (longBuffIds != null && !longBuffIds.Contains(buffId))
                            {
                                flag = false;
                                longBuffId.Add(buffId);
                                GameObject buff = GameObject.Instantiate(m_buff);
                                UITools.AddChildSafe(buff.gameObject, m_grid.gameObject);
                                buff.SetActive(true);
                                BuffPic pic = buff.GetComponent<BuffPic>();
                                if (pic != null)
                                {
                                    pic.SetBuff(buffId);
                                }
                                BuffManager.Instance().SetLongBuffId(buffId);
                            }
                        }
                        BuffManager.Instance().CopyLongBuffId();
                        BuffManager.Instance().CopySceneId(m_sceneId);
                    }
                }
            }
            // The scroll view and grid are reset only when this call added at least one icon.
            if (longBuffId.Count > 0)
            {
                m_scrollView.GetComponent<UIScrollView>().ResetPosition();
                m_grid.GetComponent<UIGrid>().Reposition();
                m_grid.GetComponent<UIGrid>().repositionNow = true;
            }
        }

        /// <summary>
        /// The parameter hides the buffList field. Icons are added without ShowBuff's duplicate
        /// check, so calling this again while flag is true adds the same icons again.
        /// </summary>
        public void ShowCurBuff(List<int> buffList)
        {
            if (flag)
            {
                DictScene.Model scenemodel = SceneManager.Instance.GetCurMmoSceneData();
                if (scenemodel != null)
                {
                    m_sceneId = scenemodel.sence_id;
                }
                if (buffList.Count != 0)
                {
                    foreach (int id in buffList)
                    {
                        GameObject buff = GameObject.Instantiate(m_buff);
                        UITools.AddChildSafe(buff.gameObject, m_grid.gameObject);
                        buff.SetActive(true);
                        BuffPic pic = buff.GetComponent<BuffPic>();
                        if (pic != null)
                        {
                            pic.SetBuff(id);
                        }
                    }
                }
                else
                {
                    // For an empty list it falls back to BuffManager's saved ids, but only when
                    // the saved scene id equals the current m_sceneId and the saved list exists.
                    if (m_sceneId == BuffManager.Instance().GetCopySceneId() && BuffManager.Instance().GetCopyLongBuffId() != null)
                    {
                        foreach (int id in BuffManager.Instance().GetCopyLongBuffId())
                        {
                            GameObject buff = GameObject.Instantiate(m_buff);
                            UITools.AddChildSafe(buff.gameObject, m_grid.gameObject);
                            buff.SetActive(true);
                            BuffPic pic = buff.GetComponent<BuffPic>();
                            if (pic != null)
                            {
                                pic.SetBuff(id);
                            }
                        }
                    }
                }
                m_scrollView.GetComponent<UIScrollView>().ResetPosition();
                m_grid.GetComponent<UIGrid>().Reposition();
                m_grid.GetComponent<UIGrid>().repositionNow = true;
            }
        }

        /// <summary>
        /// _HG opens the platform and also shows its floating button, _YN opens the platform only,
        /// and every other language type opens KeFuPage.
        /// </summary>
        public void OnKeFu()
        {
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                PlatformSDK.Instance.EnterPlatform();
                PlatformSDK.Instance.ShowFloatButton();
            }
            else if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
            {
                PlatformSDK.Instance.EnterPlatform();
            }
            else
            {
                KeFuPage.OpenPage();
            }
        }
    }
}
