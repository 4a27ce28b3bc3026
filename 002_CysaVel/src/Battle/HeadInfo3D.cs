/*
 * Builds and lays out the stack of overhead widgets that float above one actor: name, guild,
 * titles, blood bar, buff layer, speech bubble, auto-state icon, boss texts and team flag. Each
 * Set method takes its widget from GameObjectPoolManager the first time it is needed, parents it
 * under a fixed anchor, updates it and then calls Refresh. Refresh only raises isDirty. LateUpdate
 * turns the head toward the camera, rescales it by depth, re-places it when the riding state
 * changes and, when dirty, runs Sort once to restack the visible entries of sortList. Init must
 * come first so the actor is known, and Destroy returns every spawned widget to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using System;

namespace Battle
{
    public class HeadInfo3D : MonoBehaviour
    {
        /// <summary>
        /// Gap in local units added above the hero's height or ride height when UpdatePos places
        /// the head.
        /// </summary>
        const float HEAD_DISTANCE = 0.15f;
        /// <summary>
        /// Parent objects that each spawned widget is attached to through UITools.AddChild.
        /// </summary>
        public GameObject guildTextAnchor;
        public GameObject nameTextAnchor;
        public GameObject fengceAnchor;
        public GameObject titleAnchor;
        public GameObject officeAnchor;
        public GameObject bloodBarAnchor;
        public GameObject bufferLayerAnchor;
        public GameObject speakBubbleAnchor;
        public GameObject autoRoutAnchor;
        public GameObject autoBattleAnchor;
        public GameObject teamTitleAnchor;
        public GameObject bossRewardAnchor;
        public GameObject zuduiqiziAnchor;
        /// <summary>
        /// Actor stored by Init; LateUpdate, UpdatePos and the blood bar read its hero data, and
        /// most of them do nothing until it is set.
        /// </summary>
        ViewActor viewActor;

        /// <summary>
        /// Pooled widget instances. Each is null until the matching Set method first needs it, and
        /// null again after Destroy.
        /// </summary>
        UIText3D guildTex;
        HeadNameText3D headNameText3D;
        HeadFangCeTitle3D fangCeText3D;
        BloodBar3D bloodBar3D;
        HeadTitle3D headTitle3D;
        HeadOffice3D headOffice3D;
        BufferLayer3D bufferLayer;
        SpeakBubble3D speakBubble;
        UIText3D teamTitleText;
        UIText3D bossRewardText;
        ZuduiQizi3D zuduiqizi3D;

        UISprite3D autoSprite;
        /// <summary>
        /// Together with headTaskState these decide whether the auto sprite shows and which sprite
        /// name it uses; see FreshAutoRouteBattle.
        /// </summary>
        bool isRouteVisible = false;
        bool isBattleVisible = false;

        HeadTaskState headTaskState = HeadTaskState.none;

        /// <summary>
        /// Transforms that Sort restacks from the bottom up, in list order. Nothing in this class
        /// adds to the list, so its contents and order come from whoever sets it.
        /// </summary>
        public List<Transform> sortList = new List<Transform>();

        /// <summary>
        /// Riding state last applied by UpdatePos. LateUpdate compares against it so the head is
        /// re-placed only when the state flips.
        /// </summary>
        bool isRiding = false;
        /// <summary>
        /// Set by Refresh and cleared by LateUpdate, so several changes in one frame cost a single
        /// Sort.
        /// </summary>
        bool isDirty = false;

        void LateUpdate()
        {
            // Rotation copies the camera's so the head always faces it. This runs before the null
            // check, so the head faces the camera even before Init.
            var camera = CysaVel.SceneCameraMgr.Instance.GetCurCamera();
            transform.rotation = camera.transform.rotation;
            if (viewActor == null) return;
            // Scale grows with the head's depth in camera space, which keeps its on-screen size
            // roughly constant: at z = 20 the scale is 2, and with scaleFactor 2 it becomes 1. The
            // division matches the one UpdatePos applies to the height.
            var localPos = camera.transform.InverseTransformPoint(transform.position);
            transform.localScale = Vector3.one * (localPos.z * 0.1f);
            transform.localScale = transform.localScale / (float)viewActor.instHeroData.scaleFactor;
            // A fake model never counts as riding. The position is recomputed only when this
            // effective state differs from the cached isRiding, not every frame.
            if (isRiding != (viewActor.actorRide.IsRiding() && !viewActor.actorModel.IsFakeModel))
            {
                UpdatePos();
            }
            // LateUpdate runs only while the object is active, so Refresh calls made while the
            // head is hidden are sorted once it is shown again.
            if (isDirty)
            {
                isDirty = false;
                Sort();
            }
        }

        void UpdatePos()
        {
            if (viewActor == null) return;
            float height;
            // When riding, height is rideheight plus the ride manager's HeadInfoHeight plus
            // HEAD_DISTANCE; otherwise it is height plus HEAD_DISTANCE. For example, height 1.8
            // gives 1.95, which is then divided by scaleFactor.
            if (viewActor.actorRide.IsRiding() && !viewActor.actorModel.IsFakeModel)
            {
                var info = viewActor.instHeroData.heroRideManager.HeadInfoHeight;
                height = (float)(viewActor.instHeroData.rideheight + info + HEAD_DISTANCE);
                isRiding = true;
            }
            else
            {
                isRiding = false;
                height = (float)(viewActor.instHeroData.height + HEAD_DISTANCE);
            }
            transform.localPosition = new Vector3(0, height / (float)viewActor.instHeroData.scaleFactor, 0);
        }

        /// <summary>
        /// Call this before LateUpdate can size or place the head and before SetBloodBar, which
        /// binds the bar to this actor.
        /// </summary>
        public void Init(ViewActor viewActor)
        {
            this.viewActor = viewActor;
            UpdatePos();
        }

        /// <summary>
        /// Only marks the layout dirty; the restack happens in the next LateUpdate.
        /// </summary>
        public void Refresh()
        {
            isDirty = true;
        }

        /// <summary>
        /// Returns each spawned widget to the pool and clears its field, so a later Set call spawns
        /// a fresh one. A second call does nothing more, because cleared fields are skipped.
        /// </summary>
        internal void Destroy()
        {
            //销毁公会
            if (guildTex != null)
            {
                GameObjectPoolManager.Instance.Unspawn(guildTex.gameObject);
            }
            guildTex = null;

            //销毁玩家名字
            if (headNameText3D != null)
            {
                GameObjectPoolManager.Instance.Unspawn(headNameText3D.gameObject);
            }
            headNameText3D = null;

            //销毁风采称号
            if (fangCeText3D != null)
            {
                GameObjectPoolManager.Instance.Unspawn(fangCeText3D.gameObject);
            }
            fangCeText3D = null;

            //销毁玩家血条
            if (bloodBar3D != null)
            {
                GameObjectPoolManager.Instance.Unspawn(bloodBar3D.gameObject);
            }
            bloodBar3D = null;

            //销毁玩家称号
            if (headTitle3D != null)
            {
                GameObjectPoolManager.Instance.Unspawn(headTitle3D.gameObject);
            }
            headTitle3D = null;

            //销毁玩家职务称号
            if (headOffice3D != null)
            {
                GameObjectPoolManager.Instance.Unspawn(headOffice3D.gameObject);
            }
            headOffice3D = null;

            //销毁buffer头顶层
            if (bufferLayer != null)
            {
                GameObjectPoolManager.Instance.Unspawn(bufferLayer.gameObject);
            }
            bufferLayer = null;

            //销毁头顶对话
            if (speakBubble != null)
            {
                GameObjectPoolManager.Instance.Unspawn(speakBubble.gameObject);
            }
            speakBubble = null;

            //销毁自动操作精灵
            if (autoSprite != null) GameObjectPoolManager.Instance.Unspawn(autoSprite.gameObject);
            autoSprite = null;

            //BOSS排名提示文字
            if (teamTitleText != null) GameObjectPoolManager.Instance.Unspawn(teamTitleText.gameObject);
            teamTitleText = null;

            //BOSS掉落文字
            if (bossRewardText != null) GameObjectPoolManager.Instance.Unspawn(bossRewardText.gameObject);
            bossRewardText = null;

            //组队旗子
            if (zuduiqizi3D != null) GameObjectPoolManager.Instance.Unspawn(zuduiqizi3D.gameObject);
            zuduiqizi3D = null;
        }

        #region 头顶信息管理

        //-----------------头顶信息管理--------------------
        //设置角色名字
        public void SetNameLab(string name, int vipLevel, bool withKnife = false)
        {
            // A null or empty name changes nothing. An existing label keeps its old text and
            // visibility.
            if (!String.IsNullOrEmpty(name))
            {
                if (headNameText3D == null)
                {
                    // Lazy-spawn pattern shared by every Set method: take an instance from the
                    // pool by resource path, parent it to its anchor and keep the component.
                    var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/NameText3D", true);
                    UITools.AddChild(ins, nameTextAnchor);
                    headNameText3D = ins.GetComponent<HeadNameText3D>();
                }

                headNameText3D.SetHeadNameInfo(name, vipLevel, withKnife);
                headNameText3D.ShowOrHide(true);

                Refresh();
            }
        }

        //设置名字颜色
        public void SetNameLabColor(Color nameColor)
        {
            if (headNameText3D != null) headNameText3D.SetColor(nameColor);
        }

        public void SetKnifeActive(bool active)
        {
            if (headNameText3D != null) headNameText3D.ShowOrHideKnife(active);
        }

        //设置角色公会
        public void SetGuildLab(string guild)
        {
            // An empty guild only hides a label that already exists. The label is not returned to
            // the pool.
            if (!String.IsNullOrEmpty(guild))
            {
                if (guildTex == null)
                {
                    var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/OutlineText3D", true);
                    UITools.AddChild(ins, guildTextAnchor);
                    guildTex = ins.GetComponent<UIText3D>();
                }
                guildTex.text = guild;
                GuildShowOrHide(true);
            }
            else if (guildTex != null)
            {
                GuildShowOrHide(false);
            }
        }

        //是否展示公会
        public void GuildShowOrHide(bool isShow)
        {
            // Dereferences guildTex without a check, so it needs an earlier SetGuildLab call with
            // a non-empty guild.
            guildTex.gameObject.SetActive(isShow);
            Refresh();
        }

        //设置公会颜色
        public void SetGuildLabColor(Color color)
        {
            if (guildTex != null) guildTex.textColor = color;
        }

        //设置玩家称号和职务信息
        public void SetTitleAndOfficeInfo(ViewActor viewActor)
        {
            // Both widgets are hidden first, then at most one is shown again: the office when
            // officeId > 0, otherwise the title. With a null actor only the hiding happens.
            SetTitleInfo(viewActor,false);
            SetOfficeInfo(viewActor,false);
            if (viewActor != null)
            {
                // When the setting to show other players' titles is off, only the local player's
                // title or office can appear. isShowTitle is required in both cases.
                if (BaseSetDataManager.Instance.IsShowOtherTitle)
                {
                    if (viewActor.instHeroData.player.isShowTitle)
                    {
                        if (viewActor.instHeroData.player.officeId > 0)
                        {
                            SetOfficeInfo(viewActor, true);
                        }
                        else
                        {
                            SetTitleInfo(viewActor, true);
                        }
                    }
                }
                else
                {
                    if (viewActor.isLocalPlayer && viewActor.instHeroData.player.isShowTitle)
                    {
                        if (viewActor.instHeroData.player.officeId > 0)
                        {
                            SetOfficeInfo(viewActor, true);
                        }
                        else
                        {
                            SetTitleInfo(viewActor, true);
                        }
                    }
                }
            }
        }

        //设置玩家称号
        public void SetTitleInfo(ViewActor viewActor,bool isShow)
        {
            // Reads titleId from the passed actor, not the stored one, so showing a title needs a
            // non-null argument.
            if (isShow)
            {
                if (headTitle3D == null)
                {
                    var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/HeadTitle3D", true);
                    UITools.AddChild(ins, titleAnchor);
                    headTitle3D = ins.GetComponent<HeadTitle3D>();
                }
                headTitle3D.Init(viewActor.instHeroData.player.titleId);
                TitleShowOrHide(true);
            }
            else if (headTitle3D != null)
            {
                TitleShowOrHide(false);
            }
        }

        //玩家称号是否展示
        public void TitleShowOrHide(bool isShow)
        {
            // Needs headTitle3D to exist, which only a SetTitleInfo call with isShow true creates.
            headTitle3D.gameObject.SetActive(isShow);
            Refresh();
        }

        //设置玩家职务信息
        public void SetOfficeInfo(ViewActor viewActor,bool isShow)
        {
            if (isShow)
            {
                if (headOffice3D == null)
                {
                    var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/HeadOffice3D", true);
                    UITools.AddChild(ins, officeAnchor);
                    headOffice3D = ins.GetComponent<HeadOffice3D>();
                }
                // The office id comes from the passed actor; HeadOffice3D.Init indexes its colors
                // with it directly.
                headOffice3D.Init(viewActor.instHeroData.player.officeId);
                OfficeShowOrHide(true);
            }
            else if (headOffice3D != null)
            {
                OfficeShowOrHide(false);
            }
        }

        //玩家职务是否展示
        public void OfficeShowOrHide(bool isShow)
        {
            // Needs headOffice3D to exist, which only a SetOfficeInfo call with isShow true
            // creates.
            headOffice3D.gameObject.SetActive(isShow);
            Refresh();
        }

        //设置角色血条
        public void SetBloodBar(float hp)
        {
            // The bar is bound to the actor stored by Init only at creation. Later calls just
            // update the value.
            if (bloodBar3D == null)
            {
                var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/BloodBar3D", true);
                UITools.AddChild(ins, bloodBarAnchor);
                bloodBar3D = ins.GetComponent<BloodBar3D>();
                bloodBar3D.Init(viewActor);
            }
            bloodBar3D.SetHpValue(hp);
            Refresh();
        }

        //设置Buffer层数
        public void SetBufferLayer(int layerNum)
        {
            // The widget is spawned even when layerNum is 0 or less; such a call then only hides
            // it.
            if (bufferLayer == null)
            {
                var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/BufferLayer3D", true);
                UITools.AddChild(ins, bufferLayerAnchor);
                bufferLayer = ins.GetComponent<BufferLayer3D>();
            }
            if (layerNum > 0)
            {
                bufferLayer.SetBufferLayer(layerNum);
                BufferLayerShowOrHide(true);
            }
            else
            {
                BufferLayerShowOrHide(false);
            }
        }

        //Buffer层数是否展示
        public void BufferLayerShowOrHide(bool isShow)
        {
            // Unlike the other ShowOrHide methods, this one checks for null, and it still calls
            // Refresh either way.
            if (bufferLayer!=null)
            {
                bufferLayer.gameObject.SetActive(isShow);
            }
            Refresh();
        }

        //头顶对话
        public void ShowBubble(string txt, float time)
        {
            if (speakBubble == null)
            {
                var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/SpeakBubble3D", true);
                UITools.AddChild(ins, speakBubbleAnchor);
                speakBubble = ins.GetComponent<SpeakBubble3D>();
                // The bubble receives this head at creation; Show then takes the text and a time
                // value on every call.
                speakBubble.Init(this);
            }
            speakBubble.Show(txt, time);
            Refresh();
        }

        //BOSS排名提示文字
        public void SetTeamStateText(string text)
        {
            // An empty text hides an existing label and never spawns one.
            if (String.IsNullOrEmpty(text))
            {
                if (teamTitleText != null)
                {
                    TeamStateTextShowOrHide(false);
                }
                return;
            }
            if (teamTitleText == null)
            {
                var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/OutlineText3D", true);
                UITools.AddChild(ins, teamTitleAnchor);
                teamTitleText = ins.GetComponent<UIText3D>();
                // The default color is applied only when the label is created.
                // SetTeamStateTextColor can override it afterwards.
                teamTitleText.textColor = new Color(165f / 255f, 224f / 255f, 1f);
            }
            teamTitleText.text = text;
            TeamStateTextShowOrHide(true);
        }

        //BOSS排名提示文字颜色
		public void SetTeamStateTextColor(Color color) {
			// Needs the label to exist, which means an earlier SetTeamStateText call with
			// non-empty text.
			teamTitleText.textColor = color;
		}

        //BOSS排名提示文字
        public void TeamStateTextShowOrHide(bool isShow)
        {
            teamTitleText.gameObject.SetActive(isShow);
            Refresh();
        }

        //设置玩家称号
        public void SetFengCeLab(bool isShow, string titleName = "", int titleLevel = 0, string titlePic = "", string titleIcon = "", bool isLocalPlayer = false)
        {
            // When isShow is false, this only hides an existing widget and never spawns one. For
            // the local player, the other arguments are ignored. Other actors need a non-empty
            // titleName, or the widget is hidden. With the default arguments, as TestFengCe calls
            // it, a non-local head ends up hidden.
            if (isShow)
            {
                if (fangCeText3D == null)
                {
                    var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/FengceTitlet3D", true);
                    UITools.AddChild(ins, fengceAnchor);
                    fangCeText3D = ins.GetComponent<HeadFangCeTitle3D>();
                }

                if (isLocalPlayer)
                {
                    // For the local player, the worn title comes from UITitleManager. If it is
                    // null or its Id is 0 or less, the worn title is cleared, a change event with
                    // empty new values is broadcast, the widget is hidden and the title properties
                    // are refreshed.
                    var chengHao = UITitleManager.Instance.GetWearChengHao();
                    if (chengHao != null && chengHao.Id > 0)
                    {
                        fangCeText3D.Init(chengHao);
                        fangCeText3D.ShowOrHide(isShow);
                    }
                    else
                    {
                        UITitleManager.Instance.ChangeWearTitle(-1);
                        SceneEvent_GrowTogic_ChengHaoChange evt = new SceneEvent_GrowTogic_ChengHaoChange ();
                        evt.oldChengHaoName = "0";
                        evt.newChengHaoName = string.Empty;
                        evt.NewchengHaoLevel = 0;
                        evt.NewchengHaoPic = string.Empty;
                        evt.NewchengHaoIcon = string.Empty;
                        SceneEventManager.SendEvent(evt);
                        fangCeText3D.ShowOrHide(false);
                        UITitleManager.Instance.RefreshProp();
                    }
                }
                else if (titleName != string.Empty)
                {
                    fangCeText3D.Init(titleName,titleLevel,titlePic,titleIcon);
                    fangCeText3D.ShowOrHide(isShow);
                }
                else
                {
                    fangCeText3D.ShowOrHide(false);
                }
            }
            else if (fangCeText3D != null)
            {
                fangCeText3D.ShowOrHide(isShow);
            }
            Refresh();
        }

        //组队旗子
        public void SetZuduiQizi(bool isShow,bool isleader = false)
        {
            // The flag is spawned even when isShow is false; such a call then only hides it.
            if (zuduiqizi3D == null)
            {
                var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/ZuduiQizi3D", true);
                UITools.AddChild(ins, zuduiqiziAnchor);
                zuduiqizi3D = ins.GetComponent<ZuduiQizi3D>();
            }
            zuduiqizi3D.ShowOrHide(isShow, isleader);
            Refresh();
        }

        //敌方头顶信息是否展示
        public void EnemyHeadInfoShowOrHide(bool isShow)
        {
            // Toggles the whole head. The blood bar is switched off in both cases, so showing an
            // enemy head brings back everything except the bar.
            gameObject.SetActive(isShow);
            if (bloodBar3D != null)
            {
                bloodBar3D.gameObject.SetActive(false);
            }
            Refresh();
        }

        //设置自动跟随
        public void SetAutoFollowVisible(HeadTaskState state)
        {
            // Sets the same field as SetHeadTaskState and refreshes in the same way.
            headTaskState = state;
            FreshAutoRouteBattle();
        }

        //设置自动寻路状态
        public void SetAutoRouteVisible(bool b)
        {
            isRouteVisible = b;
            FreshAutoRouteBattle();
        }

        //设置自动战斗状态
        public void SetAutoBattleVisible(bool b)
        {
            isBattleVisible = b;
            FreshAutoRouteBattle();
        }

        //设置自动任务状态
        public void SetHeadTaskState(HeadTaskState state)
        {
            headTaskState = state;
            FreshAutoRouteBattle();
        }

        public void FreshAutoRouteBattle()
        {
            // Priority is route, then battle, then task state: with route and battle both on, the
            // sprite is auto_route. The sprite is spawned when any of the three is active and is
            // only hidden otherwise.
            if (isRouteVisible || isBattleVisible || headTaskState != HeadTaskState.none)
            {
                if (autoSprite == null)
                {
                    var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/Auto3D", true);
                    UITools.AddChild(ins, autoRoutAnchor); 
                    autoSprite = ins.GetComponent<UISprite3D>();
                }
                autoSprite.gameObject.SetActive(true);
            }
            else
            {
                if (autoSprite != null) autoSprite.gameObject.SetActive(false);
            }

            if (isRouteVisible)
            {
                autoSprite.spriteName = "auto_route";
                Refresh();
            }
            else if (isBattleVisible)
            {
                autoSprite.spriteName = "auto_battle";
                Refresh();
            }
            else
            {
                // The sprite can be null here only when the state is none, which matches no case.
                // States without a case keep the previous sprite name.
                switch (headTaskState)
                {
                    case HeadTaskState.husong:
                        autoSprite.spriteName = "husong";
                        break;
                    case HeadTaskState.pohuai:
                        autoSprite.spriteName = "pohuai";
                        break;
                    case HeadTaskState.husong_zudui:
                        autoSprite.spriteName = "husong_zudui";
                        break;
                    case HeadTaskState.pohuai_zudui:
                        autoSprite.spriteName = "pohuai_zudui";
                        break;
                    case HeadTaskState.follow:
                        autoSprite.spriteName = "follow";
                        break;
                }
                Refresh();
            }
        }

        //BOSS掉落文字
        public void SetBossRewardText(string text)
        {
            // An empty text hides an existing label and never spawns one.
            if (String.IsNullOrEmpty(text))
            {
                if (bossRewardText != null)
                {
                    BossRewardShowOrHide(false);
                }
                return;
            }
            if (bossRewardText == null)
            {
                var ins = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/OutlineText3D", true);
                UITools.AddChild(ins, bossRewardAnchor);
                bossRewardText = ins.GetComponent<UIText3D>();
                // The default color is set only when the label is created.
                bossRewardText.textColor =new Color(1, 250f/255f, 204f/255f);
            }
            bossRewardText.text = text;
            BossRewardShowOrHide(true);
        }

        //BOSS掉落文字
        public void BossRewardShowOrHide(bool isShow)
        {
            // Needs bossRewardText to exist, which means an earlier SetBossRewardText call with
            // non-empty text.
            bossRewardText.gameObject.SetActive(isShow);
            Refresh();
        }
        #endregion
        
        // 设置层级
        [ContextMenu("Sort")]
        void Sort()
        {
            // Stacks the active TableSize3D rects of sortList from the bottom up. Each is placed
            // so its yMin sits at the running height, which then grows by the rect's height. For
            // example, rects (yMin -0.1, height 0.2) then (yMin 0, height 0.3) land at y 0.1 and
            // 0.2, for a total of 0.5. Entries without an active TableSize3D keep their position
            // and take no space; only y is changed.
            float height = 0;
            for (var i = 0; i < sortList.Count; i++)
            {
                var trans = sortList[i];
                var tableSize = trans.GetComponentInChildren<TableSize3D>();
                if (tableSize != null && tableSize.gameObject.activeInHierarchy)
                {
                    var rect = tableSize.rect;
                    float y = height - rect.yMin;
                    trans.localPosition = new Vector3(trans.localPosition.x, y, trans.localPosition.z);
                    height += rect.height;
                }
            }
        }


        #region 测试
        /// <summary>
        /// Inspector context-menu entries that drive the setters with the shared test counter. Each
        /// entry wraps the counter with its own modulus, so using different entries in turn
        /// continues from whatever value the last one left.
        /// </summary>
        [ContextMenu("TestFengCe")]
        void TestFengCe()
        {
            SetFengCeLab(true);
            test++;
            test %= 2;
        }
        

        int test = 0;
        [ContextMenu("TestState")]
        void TestState()
        {
            // Cycles through HeadTaskState values 0 to 4 by casting the counter.
            SetHeadTaskState((HeadTaskState)test);
            test++;
            test %= 5;
        }

        [ContextMenu("TestBossReward")]
        void TestBossReward()
        {
            // A counter of 0 passes an empty string, which hides the text; 1 to 3 show that digit.
            if (test == 0)
            {
                SetBossRewardText(string.Empty);
            }
            else
            {
                SetBossRewardText(test.ToString());
            }
            test++;
            test %= 4;
        }

        [ContextMenu("TestTeamState")]
        void TestTeamState()
        {
            if (test == 0)
            {
                SetTeamStateText(string.Empty);
            }
            else
            {
                SetTeamStateText(test.ToString());
            }
            test++;
            test %= 4;
        }

        [ContextMenu("TestGuild")]
        void TestGuild()
        {
            SetGuildLab("公会"+test);
            test++;
            test %= 4;
        }

        [ContextMenu("BufferLayer")]
        void TestBufferLayer()
        {
            // A counter of 0 hides the layer; 1 to 3 show that many layers.
            SetBufferLayer(test);
            test++;
            test %= 4;
        }
        #endregion
    }
}
