/*
 * Owns one instance of every configuration table, loads them all from a shared data path, and
 * tells a caller once every load has reported back. A lazily created singleton holds the tables.
 * Init stores the caller's callback, starts a countdown at the length of s_allFileName, and asks
 * each table to load with OnLoadFinished as its completion hook. OnLoadFinished counts down and
 * runs the stored callback when the count reaches exactly zero, and later Init calls skip loading
 * and run the callback at once. PreInit loads four tables from a fixed folder through the same
 * hook, so it shares the countdown. Release drops the singleton so the next Instance access builds
 * a fresh manager.
 */
using UnityEngine;

/// <summary>
/// Takes no arguments and returns nothing, so a listener learns only that the countdown finished or
/// that loading had already been started. It does not learn which tables loaded or whether any
/// failed. Init either stores it for OnLoadFinished or invokes it straight away.
/// </summary>
public delegate void DictVoid_LoadFinishedCallBack();

/// <summary>
/// 数据表管理器

/// </summary>
public class DictDataManager {

    /// <summary>
    /// 数据表加载路径
    /// </summary>
    private string m_dataPath;

    /// <summary>
    /// Countdown of load completions still expected. Init sets it to s_allFileName.Length and each
    /// OnLoadFinished call subtracts one, whichever table reported. The callback fires only on the
    /// call that lands exactly on zero, so this start value must equal the number of loads that
    /// report through OnLoadFinished. Example: with 3 names and 3 loads the value goes 3, 2, 1, 0
    /// and fires once. With 3 names and 2 loads it stops at 1 and never fires.
    /// </summary>
    private int m_initCount;

    /// <summary>
    /// 是否初始化
    /// </summary>
    private bool m_isInit;

    /// <summary>
    /// Backing field for Instance. It is null until the first access and null again after Release,
    /// and it is the only place the current manager is held in this class.
    /// </summary>
    private static DictDataManager m_instance;

    /// <summary>
    /// 初始化数据表回调
    /// </summary>
    private DictVoid_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 数据表是否初始化完成
    /// </summary>
    public bool IsDictDataInited;

    /// <summary>
    /// 数据表管理器实例

    /// </summary>
    public static DictDataManager Instance
    {
        // Creates the manager on first read and returns that same object on every later read, so
        // all table fields, the countdown and the stored callback are shared by everyone who goes
        // through this property. Constructing the manager runs every field initializer below. The
        // first access therefore allocates the table objects before any data is loaded into them.
        get
        {
            // After Release this branch runs again, and the new manager starts with m_isInit false
            // and a zero countdown, so its Init issues a full round of loads from scratch.
            if (m_instance == null)
            {
                m_instance = new DictDataManager();
            }
            // Callers get the live object, not a copy, so the table fields they read change as the
            // loaders fill them in.
            return m_instance;
        }
    }

    /// <summary>
    /// 释放数据表实例
    /// </summary>
    public static void Release()
    {
        // Only clears the static reference. The old manager and its tables stay alive while
        // anything still refers to them. Each OnLoadFinished delegate handed to a loader is bound
        // to the manager that created it. Loads started by the old manager therefore keep counting
        // down the old manager's counter and can run the old stored callback, while the new
        // manager's state is untouched.
        m_instance = null;
    }
    
    /// <summary>
    /// 初始化数据表
    /// </summary>
    /// <param name="path">数据表数据路径</param>
    /// <param name="callBack">初始化完成回调</param>
    public void Init(string path,DictVoid_LoadFinishedCallBack callBack)

    {
        // The callback is stored before the init check, so every call replaces whatever an earlier
        // caller passed. Example: caller A calls Init and loading starts, then caller B calls Init
        // while A's loads are still pending. B's callback runs at once, because m_isInit is
        // already true. It runs again when the countdown reaches zero, because it is now the
        // stored one. A's callback is never run.
        m_loadFinishedCallBack = callBack;

        // m_isInit becomes true as soon as every load has been requested, not when they have all
        // reported back. This branch therefore means "loading was started", and the immediate
        // callback below does not by itself show that the tables already hold their data.
        if (m_isInit)
        {
            // A null callback is accepted. Both here and in OnLoadFinished it is checked before
            // use, so Init can be called only to start loading with no one to notify.
            if (m_loadFinishedCallBack != null)
            {
                // Runs synchronously inside Init on the caller's stack, so a callback that calls
                // Init again sees m_isInit still true and lands back in this branch.
                m_loadFinishedCallBack();
            }
            // Returning here stops a second call from issuing a second round of loads and from
            // resetting m_initCount, which would otherwise make the countdown wait for completions
            // that are already counted.
            return;
        }

        // Every Load call below receives this value except one. This class does not read the field
        // again after this method.
        m_dataPath = path;
        // The countdown is set before the first Load call, so any loader that reports completion
        // during its own Load call subtracts from the right starting value. The size comes from
        // s_allFileName rather than from counting the calls below. Adding or removing a table
        // therefore means changing both that array and this list together, or the callback fires
        // before every table has reported or never fires at all.
        m_initCount = s_allFileName.Length;
        // Each table gets the same path and the same completion hook. The calls appear in the same
        // order as the names in s_allFileName, which makes it easier to check by eye that the two
        // stay one for one. The hook receives a file path, but OnLoadFinished ignores it, so
        // completions are only counted, never matched to the table that sent them.
        dictAnimationResource.Load(m_dataPath, OnLoadFinished);
        dictCombineResRole.Load(m_dataPath, OnLoadFinished);
        dictCombineResScene.Load(m_dataPath, OnLoadFinished);
        dictCombineResStuff.Load(m_dataPath, OnLoadFinished);
        dictCombineResWeapon.Load(m_dataPath, OnLoadFinished);
        dictCommonEffect.Load(m_dataPath, OnLoadFinished);
        dictMeshAnimation.Load(m_dataPath, OnLoadFinished);
        dictArenaPointReward.Load(m_dataPath, OnLoadFinished);
        dictArenaPointRewardItem.Load(m_dataPath, OnLoadFinished);
        dictArenaRankReward.Load(m_dataPath, OnLoadFinished);
        dictArenaRankRewardItem.Load(m_dataPath, OnLoadFinished);
        dictArenaTopRankReward.Load(m_dataPath, OnLoadFinished);
        dictArenaTopRankRewardItem.Load(m_dataPath, OnLoadFinished);
        // dictAssetbundlePack, dictAssetBundleNotContain, dictSoundInfo and dictSoundRes are also
        // loaded by PreInit from the fixed "Dict/" folder. Here they are requested again, this
        // time with m_dataPath. Their completions from this call are the ones this round of the
        // countdown expects.
        dictAssetbundlePack.Load(m_dataPath, OnLoadFinished);
        dictAssetBundleNotContain.Load(m_dataPath, OnLoadFinished);
        dictHeroSoundRes.Load(m_dataPath, OnLoadFinished);
        dictSkillSound.Load(m_dataPath, OnLoadFinished);
        dictSoundInfo.Load(m_dataPath, OnLoadFinished);
        dictSoundRes.Load(m_dataPath, OnLoadFinished);
        dictGang.Load(m_dataPath, OnLoadFinished);
        dictProp.Load(m_dataPath, OnLoadFinished);
        dictQuality.Load(m_dataPath, OnLoadFinished);
        dictAiFunction.Load(m_dataPath, OnLoadFinished);
        dictBattleConfig.Load(m_dataPath, OnLoadFinished);
        dictBattleType.Load(m_dataPath, OnLoadFinished);
        dictBossEnemy.Load(m_dataPath, OnLoadFinished);
        dictCommoneBehaviour.Load(m_dataPath, OnLoadFinished);
        dictCommoneBehaviourCollection.Load(m_dataPath, OnLoadFinished);
        dictCommoneBehaviourCollectionCondition.Load(m_dataPath, OnLoadFinished);
        dictCommonAttribute.Load(m_dataPath, OnLoadFinished);
        dictCommonSkill.Load(m_dataPath, OnLoadFinished);
        dictCopy.Load(m_dataPath, OnLoadFinished);
        dictCopyEnemy.Load(m_dataPath, OnLoadFinished);
        dictCopyObstacle.Load(m_dataPath, OnLoadFinished);
        dictCopyOrder.Load(m_dataPath, OnLoadFinished);
        dictCopyTarget.Load(m_dataPath, OnLoadFinished);
        dictFloatTime.Load(m_dataPath, OnLoadFinished);
        dictObstacle.Load(m_dataPath, OnLoadFinished);
        dictScene.Load(m_dataPath, OnLoadFinished);
        dictSceneDoctorNpc.Load(m_dataPath, OnLoadFinished);
        dictSceneEnemy.Load(m_dataPath, OnLoadFinished);
        dictSceneEnemyBubble.Load(m_dataPath, OnLoadFinished);
        dictSceneExchange.Load(m_dataPath, OnLoadFinished);
        dictSceneItem.Load(m_dataPath, OnLoadFinished);
        dictSceneItemAttribtueFun.Load(m_dataPath, OnLoadFinished);
        dictSceneNpc.Load(m_dataPath, OnLoadFinished);
        dictScenePoint.Load(m_dataPath, OnLoadFinished);
        dictSceneSafeArea.Load(m_dataPath, OnLoadFinished);
        dictSenceRouteCamera.Load(m_dataPath, OnLoadFinished);
        dictTrigger.Load(m_dataPath, OnLoadFinished);
        dictTriggerCollection.Load(m_dataPath, OnLoadFinished);
        dictBloodBattleConfig.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughBuff.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughLevel.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughLevelType.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughPointReward.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughPointRewardItem.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughRankReward.Load(m_dataPath, OnLoadFinished);
        dictBreakThroughRankRewardItem.Load(m_dataPath, OnLoadFinished);
        dictInitialSceneCamer.Load(m_dataPath, OnLoadFinished);
        dictChampionsConfig.Load(m_dataPath, OnLoadFinished);
        dictChat.Load(m_dataPath, OnLoadFinished);
        dictChatPrompt.Load(m_dataPath, OnLoadFinished);
        dictChongXue.Load(m_dataPath, OnLoadFinished);
        dictChongXueEffect.Load(m_dataPath, OnLoadFinished);
        dictChongXueLevel.Load(m_dataPath, OnLoadFinished);
        dictCommonConfig.Load(m_dataPath, OnLoadFinished);
        dictModule.Load(m_dataPath, OnLoadFinished);
        dictPlayMethod.Load(m_dataPath, OnLoadFinished);
        dictPropSource.Load(m_dataPath, OnLoadFinished);
        dictTeamPos.Load(m_dataPath, OnLoadFinished);
        dictCountryOperationTemplate.Load(m_dataPath, OnLoadFinished);
        dictCountryTitle.Load(m_dataPath, OnLoadFinished);
        dictCountryWarConfig.Load(m_dataPath, OnLoadFinished);
        dictCountryWarFlag.Load(m_dataPath, OnLoadFinished);
        dictCountryWarKillRankReward.Load(m_dataPath, OnLoadFinished);
        dictCountryWarKillRankRewardItem.Load(m_dataPath, OnLoadFinished);
        dictCountryWarKingCommand.Load(m_dataPath, OnLoadFinished);
        dictCountryWarWeapon.Load(m_dataPath, OnLoadFinished);
        dictOfficialsSkill.Load(m_dataPath, OnLoadFinished);
        dictRandomCountryReward.Load(m_dataPath, OnLoadFinished);
        dictTreasureBox.Load(m_dataPath, OnLoadFinished);
        dictTreasureBuffBuildingEffect.Load(m_dataPath, OnLoadFinished);
        dictBubbleTrigger.Load(m_dataPath, OnLoadFinished);
        dictEpisodeModelEquip.Load(m_dataPath, OnLoadFinished);
        dictEpisodeStep.Load(m_dataPath, OnLoadFinished);
        dictEpisodeTrigger.Load(m_dataPath, OnLoadFinished);
        dictChongXueFightPower.Load(m_dataPath, OnLoadFinished);
        dictFightPower.Load(m_dataPath, OnLoadFinished);
        dictRideFightPower.Load(m_dataPath, OnLoadFinished);
        dictTongXuanFightPower.Load(m_dataPath, OnLoadFinished);
        dictZhenFaFightPower.Load(m_dataPath, OnLoadFinished);
        dictBiographyReward.Load(m_dataPath, OnLoadFinished);
        dictEliteFubenResetingCost.Load(m_dataPath, OnLoadFinished);
        dictFubenChapter.Load(m_dataPath, OnLoadFinished);
        dictFubenChapterBoxReward.Load(m_dataPath, OnLoadFinished);
        dictFubenChapterBoxType.Load(m_dataPath, OnLoadFinished);
        dictFubenFirstDrop.Load(m_dataPath, OnLoadFinished);
        dictGetbackinfo.Load(m_dataPath, OnLoadFinished);
        dictGoldFinger.Load(m_dataPath, OnLoadFinished);
        dictGoods.Load(m_dataPath, OnLoadFinished);
        dictGoodsNoviceBoxReward.Load(m_dataPath, OnLoadFinished);
        dictGoodsProp.Load(m_dataPath, OnLoadFinished);
        dictGoodsType.Load(m_dataPath, OnLoadFinished);
        dictOneMoreBoxReward.Load(m_dataPath, OnLoadFinished);
        dictGuideCondition.Load(m_dataPath, OnLoadFinished);
        dictGuideStep.Load(m_dataPath, OnLoadFinished);
        dictGuideUnit.Load(m_dataPath, OnLoadFinished);
        // The hero tables that follow form one contiguous block of requests. The separate tables
        // are still independent loads, each counted once, and nothing here makes one wait for
        // another.
        dictHero.Load(m_dataPath, OnLoadFinished);
        dictHeroAnimation.Load(m_dataPath, OnLoadFinished);
        dictHeroBorn.Load(m_dataPath, OnLoadFinished);
        dictHeroBranchStar.Load(m_dataPath, OnLoadFinished);
        dictHeroBranchStarProp.Load(m_dataPath, OnLoadFinished);
        dictHeroLevel.Load(m_dataPath, OnLoadFinished);
        dictHeroModelscale.Load(m_dataPath, OnLoadFinished);
        dictHeroQuality.Load(m_dataPath, OnLoadFinished);
        dictHeroQualityGoods.Load(m_dataPath, OnLoadFinished);
        dictHeroRelation.Load(m_dataPath, OnLoadFinished);
        dictHeroSelectActor.Load(m_dataPath, OnLoadFinished);
        dictHeroStar.Load(m_dataPath, OnLoadFinished);
        dictHeroStarProp.Load(m_dataPath, OnLoadFinished);
        dictHeroSummon.Load(m_dataPath, OnLoadFinished);
        dictHeroGatherAttri.Load(m_dataPath, OnLoadFinished);
        // This entry alone is given string.Empty instead of m_dataPath. Its object comes from
        // DictHeroGatherAttriDataManager.Instance rather than from a constructor call in this
        // class. It still receives OnLoadFinished, and its name hero_gather_attri_data is in
        // s_allFileName, so the countdown expects one completion from it like every other table.
        dictHeroGatherAttriData.Load(string.Empty, OnLoadFinished);
        dictHeroGatherCombination.Load(m_dataPath, OnLoadFinished);
        dictHeroGatherGiftFactor.Load(m_dataPath, OnLoadFinished);
        dictHeroGatherLevel.Load(m_dataPath, OnLoadFinished);
        dictHeroGatherQualityFactor.Load(m_dataPath, OnLoadFinished);
        dictHeroGatherStarFactor.Load(m_dataPath, OnLoadFinished);
        dictHeroHelpfightAllStarBuf.Load(m_dataPath, OnLoadFinished);
        dictHeroHelpfightFightPower.Load(m_dataPath, OnLoadFinished);
        dictHeroHelpfightLevelInfo.Load(m_dataPath, OnLoadFinished);
        dictHeroHelpfightOneStarBuf.Load(m_dataPath, OnLoadFinished);
        dictAllLevels.Load(m_dataPath, OnLoadFinished);
        dictCamTrack.Load(m_dataPath, OnLoadFinished);
        dictLoadingTips.Load(m_dataPath, OnLoadFinished);
        dictWorldArea.Load(m_dataPath, OnLoadFinished);
        dictFightName.Load(m_dataPath, OnLoadFinished);
        dictPart.Load(m_dataPath, OnLoadFinished);
        dictPartUnit.Load(m_dataPath, OnLoadFinished);
        dictPartUnitBaseProp.Load(m_dataPath, OnLoadFinished);
        dictPartUnitDefault.Load(m_dataPath, OnLoadFinished);
        dictPartUnitLevelUpNormal.Load(m_dataPath, OnLoadFinished);
        dictPartUnitLevelUpSpecial.Load(m_dataPath, OnLoadFinished);
        dictPartUnitQuality.Load(m_dataPath, OnLoadFinished);
        dictPartUnitQualityPropNormal.Load(m_dataPath, OnLoadFinished);
        dictPartUnitQualityPropSpecial.Load(m_dataPath, OnLoadFinished);
        dictPartUnitQualityUp.Load(m_dataPath, OnLoadFinished);
        dictPartUnitQualityUpHeroGroup.Load(m_dataPath, OnLoadFinished);
        dictPartUnitQualityUpNeed.Load(m_dataPath, OnLoadFinished);
        dictPartUnitRelation.Load(m_dataPath, OnLoadFinished);
        dictPartUnitRes.Load(m_dataPath, OnLoadFinished);
        dictPartUnitStarDown.Load(m_dataPath, OnLoadFinished);
        dictPartUnitStarPropNormal.Load(m_dataPath, OnLoadFinished);
        dictPartUnitStarPropSpecial.Load(m_dataPath, OnLoadFinished);
        dictPartUnitStarUp.Load(m_dataPath, OnLoadFinished);
        dictPlayerLevel.Load(m_dataPath, OnLoadFinished);
        dictPopSceneText.Load(m_dataPath, OnLoadFinished);
        dictPopWindow.Load(m_dataPath, OnLoadFinished);
        dictPopWindowReward.Load(m_dataPath, OnLoadFinished);
        dictPushPayCondition.Load(m_dataPath, OnLoadFinished);
        dictRide.Load(m_dataPath, OnLoadFinished);
        dictRideCostume.Load(m_dataPath, OnLoadFinished);
        dictRideLevel.Load(m_dataPath, OnLoadFinished);
        dictRideQuality.Load(m_dataPath, OnLoadFinished);
        dictRideSkillLevelUp.Load(m_dataPath, OnLoadFinished);
        dictShopItem.Load(m_dataPath, OnLoadFinished);
        dictCameraShake.Load(m_dataPath, OnLoadFinished);
        dictHeroSkill.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillCameraSlow.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillEarly.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillLevel.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillMove.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillProp.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillRelease.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillReleaseBuff.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillReleaseEffectBone.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillReleaseProject.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillReleaseSummon.Load(m_dataPath, OnLoadFinished);
        dictHeroSkillTrigger.Load(m_dataPath, OnLoadFinished);
        dictUltraSkillCamera.Load(m_dataPath, OnLoadFinished);
        dictUltraSkillWord.Load(m_dataPath, OnLoadFinished);
        dictTalismanAttrResetTarget.Load(m_dataPath, OnLoadFinished);
        dictTalismanAttrType.Load(m_dataPath, OnLoadFinished);
        dictTalismanSkinLib.Load(m_dataPath, OnLoadFinished);
        dictActionIcon.Load(m_dataPath, OnLoadFinished);
        dictConvoy.Load(m_dataPath, OnLoadFinished);
        dictDamage.Load(m_dataPath, OnLoadFinished);
        dictNpcVisible.Load(m_dataPath, OnLoadFinished);
        dictSevenTarget.Load(m_dataPath, OnLoadFinished);
        dictTaskAnim.Load(m_dataPath, OnLoadFinished);
        dictTaskBase.Load(m_dataPath, OnLoadFinished);
        dictTaskCirculationBaseReward.Load(m_dataPath, OnLoadFinished);
        dictTaskCirculationSectionReward.Load(m_dataPath, OnLoadFinished);
        dictTaskFakeModel.Load(m_dataPath, OnLoadFinished);
        dictTaskIcon.Load(m_dataPath, OnLoadFinished);
        dictTaskReward.Load(m_dataPath, OnLoadFinished);
        dictTaskStarReward.Load(m_dataPath, OnLoadFinished);
        dictTaskTarget.Load(m_dataPath, OnLoadFinished);
        dictTaskTargetType.Load(m_dataPath, OnLoadFinished);
        dictTruck.Load(m_dataPath, OnLoadFinished);
        dictTeamPurpose.Load(m_dataPath, OnLoadFinished);
        dictTipShowType.Load(m_dataPath, OnLoadFinished);
        dictTitle.Load(m_dataPath, OnLoadFinished);
        dictTitleDailyReward.Load(m_dataPath, OnLoadFinished);
        dictTongxuan.Load(m_dataPath, OnLoadFinished);
        dictTongxuanIcon.Load(m_dataPath, OnLoadFinished);
        dictTongxuanLevelUnlock.Load(m_dataPath, OnLoadFinished);
        dictTongxuanLevelUpInfo.Load(m_dataPath, OnLoadFinished);
        dictTongxuanSubType.Load(m_dataPath, OnLoadFinished);
        dictTongxuanType.Load(m_dataPath, OnLoadFinished);
        dictGetNvdiReward.Load(m_dataPath, OnLoadFinished);
        dictUnionCopyDescribe.Load(m_dataPath, OnLoadFinished);
        dictUnionPositionName.Load(m_dataPath, OnLoadFinished);
        dictUnionRanklistReward.Load(m_dataPath, OnLoadFinished);
        dictVip.Load(m_dataPath, OnLoadFinished);
        dictVipChatNameColor.Load(m_dataPath, OnLoadFinished);
        dictVipGift.Load(m_dataPath, OnLoadFinished);
        dictVipRight.Load(m_dataPath, OnLoadFinished);
        dictWorldBossBaseReward.Load(m_dataPath, OnLoadFinished);
        dictWorldBossConfig.Load(m_dataPath, OnLoadFinished);
        dictWorldBossRankReward.Load(m_dataPath, OnLoadFinished);
        dictWorldBossReward.Load(m_dataPath, OnLoadFinished);
        dictWorldAreaMap.Load(m_dataPath, OnLoadFinished);
        dictXinjue.Load(m_dataPath, OnLoadFinished);
        dictXinjueBaseProp.Load(m_dataPath, OnLoadFinished);
        dictXinjueExtraProp.Load(m_dataPath, OnLoadFinished);
        dictXinjueExtraSkill.Load(m_dataPath, OnLoadFinished);
        dictXinjueStarUp.Load(m_dataPath, OnLoadFinished);
        dictZhenFa.Load(m_dataPath, OnLoadFinished);
        dictZhenYan.Load(m_dataPath, OnLoadFinished);
        // Last load request in the round. OnLoadFinished does not depend on the order in which
        // completions arrive, only on how many there are. The pre-cache call that comes next runs
        // right after the requests are issued, not after the countdown reaches zero.
        dictZhenYanLevelUp.Load(m_dataPath, OnLoadFinished);

        //预缓存
        DictPreLoadCache.PreLoadCache();

        // Set after every load is requested and after the pre-cache call, without waiting for
        // OnLoadFinished. From here on, any Init call on this manager takes the early-return path,
        // and m_initCount is never reset again for this instance.
        m_isInit = true; 
    }

    /// <summary>
    /// 每个表加载完毕之后的加载结束回调
    /// </summary>
    void OnLoadFinished(string filePath)
    {
        // Subtracts on every call, including completions from PreInit's loads and any beyond the
        // expected number, so the counter can fall below zero. Because Init never resets it a
        // second time on the same manager, the counter cannot return to zero from a negative
        // value. This keeps the callback to at most one firing from this method per manager.
        m_initCount--;

        // Strict equality makes the notice one-shot. Example: starting from 5, the fifth call
        // brings the counter to 0 and fires. A sixth call gives -1 and does nothing, as does every
        // later call.
        if (m_initCount == 0)
        {
            // The callback read here is whichever one the most recent Init stored, not necessarily
            // the one passed when this round of loading started. If it is null, the countdown
            // still finishes but nobody is told.
            if (m_loadFinishedCallBack != null)
            {
                // Runs on whatever thread or call stack invoked OnLoadFinished. This class adds no
                // hand-off of its own.
                m_loadFinishedCallBack();
            }
        }
    }

    /// <summary>
    /// Loads four tables from the fixed folder "Dict/" without touching m_dataPath, m_isInit or
    /// m_initCount. It therefore does not count as initialization, and Init will still load
    /// everything, these four included. Their completions subtract from the shared counter. If all
    /// four arrive before Init, the counter goes from 0 to -4 without firing, and Init then
    /// overwrites it. Any that arrive after Init set the counter each take the place of a table
    /// completion, so the callback can fire early.
    /// </summary>
    public void PreInit()
    {
        // Hard-coded folder, independent of the path later passed to Init. When Init receives a
        // different path, these four tables are requested from two places, once here and once
        // there.
        string dictPath = "Dict/";
        // Only these four tables, in this order, are requested early. Every other table stays
        // unloaded until Init issues its round.
        dictAssetbundlePack.Load(dictPath, OnLoadFinished);
        dictAssetBundleNotContain.Load(dictPath, OnLoadFinished);
        dictSoundRes.Load(dictPath, OnLoadFinished);
        // The callback passed is OnLoadFinished, not a separate hook, and m_loadFinishedCallBack
        // is not set here. Until Init has stored a callback, there is nothing for these
        // completions to notify, even if the counter were to reach zero.
        dictSoundInfo.Load(dictPath, OnLoadFinished);      
    }

    /// <summary>
    /// One name per table that Init loads, in the same order as the Load calls. Only its Length is
    /// read in this class, as the countdown's starting value. The field is public and static, so
    /// reassigning or resizing it before Init changes how many completions Init waits for. The
    /// names must stay one for one with the Load calls for the callback to fire exactly when the
    /// last table reports.
    /// </summary>
    public static string[] s_allFileName = { "animation_resource", "combine_res_role", "combine_res_scene", "combine_res_stuff", "combine_res_weapon", "common_effect", "mesh_animation", "arena_point_reward", "arena_point_reward_item", "arena_rank_reward", "arena_rank_reward_item", "arena_top_rank_reward", "arena_top_rank_reward_item", "assetbundle_pack", "asset_bundle_not_contain", "hero_sound_res", "skill_sound", "sound_info", "sound_res", "gang", "prop", "quality", "ai_function", "battle_config", "battle_type", "boss_enemy", "commone_behaviour", "commone_behaviour_collection", "commone_behaviour_collection_condition", "common_attribute", "common_skill", "copy", "copy_enemy", "copy_obstacle", "copy_order", "copy_target", "float_time", "obstacle", "scene", "scene_doctor_npc", "scene_enemy", "scene_enemy_bubble", "scene_exchange", "scene_item", "scene_item_attribtue_fun", "scene_npc", "scene_point", "scene_safe_area", "sence_route_camera", "trigger", "trigger_collection", "blood_battle_config", "break_through_buff", "break_through_level", "break_through_level_type", "break_through_point_reward", "break_through_point_reward_item", "break_through_rank_reward", "break_through_rank_reward_item", "initial_scene_camer", "champions_config", "chat", "chat_prompt", "chong_xue", "chong_xue_effect", "chong_xue_level", "common_config", "module", "play_method", "prop_source", "team_pos", "country_operation_template", "country_title", "country_war_config", "country_war_flag", "country_war_kill_rank_reward", "country_war_kill_rank_reward_item", "country_war_king_command", "country_war_weapon", "officials_skill", "random_country_reward", "treasure_box", "treasure_buff_building_effect", "bubble_trigger", "episode_model_equip", "episode_step", "episode_trigger", "chong_xue_fight_power", "fight_power", "ride_fight_power", "tong_xuan_fight_power", "zhen_fa_fight_power", "biography_reward", "elite_fuben_reseting_cost", "fuben_chapter", "fuben_chapter_box_reward", "fuben_chapter_box_type", "fuben_first_drop", "getbackinfo", "gold_finger", "goods", "goods_novice_box_reward", "goods_prop", "goods_type", "one_more_box_reward", "guide_condition", "guide_step", "guide_unit", "hero", "hero_animation", "hero_born", "hero_branch_star", "hero_branch_star_prop", "hero_level", "hero_modelscale", "hero_quality", "hero_quality_goods", "hero_relation", "hero_select_actor", "hero_star", "hero_star_prop", "hero_summon", "hero_gather_attri", "hero_gather_attri_data", "hero_gather_combination", "hero_gather_gift_factor", "hero_gather_level", "hero_gather_quality_factor", "hero_gather_star_factor", "hero_helpfight_all_star_buf", "hero_helpfight_fight_power", "hero_helpfight_level_info", "hero_helpfight_one_star_buf", "all_levels", "cam_track", "loading_tips", "world_area", "fight_name", "part", "part_unit", "part_unit_base_prop", "part_unit_default", "part_unit_level_up_normal", "part_unit_level_up_special", "part_unit_quality", "part_unit_quality_prop_normal", "part_unit_quality_prop_special", "part_unit_quality_up", "part_unit_quality_up_hero_group", "part_unit_quality_up_need", "part_unit_relation", "part_unit_res", "part_unit_star_down", "part_unit_star_prop_normal", "part_unit_star_prop_special", "part_unit_star_up", "player_level", "pop_scene_text", "pop_window", "pop_window_reward", "push_pay_condition", "ride", "ride_costume", "ride_level", "ride_quality", "ride_skill_level_up", "shop_item", "camera_shake", "hero_skill", "hero_skill_camera_slow", "hero_skill_early", "hero_skill_level", "hero_skill_move", "hero_skill_prop", "hero_skill_release", "hero_skill_release_buff", "hero_skill_release_effect_bone", "hero_skill_release_project", "hero_skill_release_summon", "hero_skill_trigger", "ultra_skill_camera", "ultra_skill_word", "talisman_attr_reset_target", "talisman_attr_type", "talisman_skin_lib", "action_icon", "convoy", "damage", "npc_visible", "seven_target", "task_anim", "task_base", "task_circulation_base_reward", "task_circulation_section_reward", "task_fake_model", "task_icon", "task_reward", "task_star_reward", "task_target", "task_target_type", "truck", "team_purpose", "tip_show_type", "title", "title_daily_reward", "tongxuan", "tongxuan_icon", "tongxuan_level_unlock", "tongxuan_level_up_info", "tongxuan_sub_type", "tongxuan_type", "get_nvdi_reward", "union_copy_describe", "union_position_name", "union_ranklist_reward", "vip", "vip_chat_name_color", "vip_gift", "vip_right", "world_boss_base_reward", "world_boss_config", "world_boss_rank_reward", "world_boss_reward", "world_area_map", "xinjue", "xinjue_base_prop", "xinjue_extra_prop", "xinjue_extra_skill", "xinjue_star_up", "zhen_fa", "zhen_yan", "zhen_yan_level_up" };

    // 动作资源表
    public DictAnimationResource dictAnimationResource = new DictAnimationResource();

    // 角色模型资源组合表
    public DictCombineResRole dictCombineResRole = new DictCombineResRole();

    // 场景资源组合表
    public DictCombineResScene dictCombineResScene = new DictCombineResScene();

    // 物品资源组合表
    public DictCombineResStuff dictCombineResStuff = new DictCombineResStuff();

    // 武器资源组合表
    public DictCombineResWeapon dictCombineResWeapon = new DictCombineResWeapon();

    // 公共特效表
    public DictCommonEffect dictCommonEffect = new DictCommonEffect();

    // 模型动画表
    public DictMeshAnimation dictMeshAnimation = new DictMeshAnimation();

    // 竞技场历史积分奖励表
    public DictArenaPointReward dictArenaPointReward = new DictArenaPointReward();

    // 竞技场历史积分奖励道具表
    public DictArenaPointRewardItem dictArenaPointRewardItem = new DictArenaPointRewardItem();

    // 竞技场排名日奖励表
    public DictArenaRankReward dictArenaRankReward = new DictArenaRankReward();

    // 竞技场排名日奖励道具表
    public DictArenaRankRewardItem dictArenaRankRewardItem = new DictArenaRankRewardItem();

    // 竞技场排名周奖励表
    public DictArenaTopRankReward dictArenaTopRankReward = new DictArenaTopRankReward();

    // 竞技场排名周奖励道具表
    public DictArenaTopRankRewardItem dictArenaTopRankRewardItem = new DictArenaTopRankRewardItem();

    // assetbundle总表
    public DictAssetbundlePack dictAssetbundlePack = new DictAssetbundlePack();

    //不需要打包的-------
    public DictAssetBundleNotContain dictAssetBundleNotContain = new DictAssetBundleNotContain();

    // 声音播放路径表
    public DictHeroSoundRes dictHeroSoundRes = new DictHeroSoundRes();

    // 技能声音表
    public DictSkillSound dictSkillSound = new DictSkillSound();

    // 声音对象数据表
    public DictSoundInfo dictSoundInfo = new DictSoundInfo();

    // 声音资源表
    public DictSoundRes dictSoundRes = new DictSoundRes();

    // 帮表
    public DictGang dictGang = new DictGang();

    // 道具表
    public DictProp dictProp = new DictProp();

    // 品质表
    public DictQuality dictQuality = new DictQuality();

    // Ai功能表
    public DictAiFunction dictAiFunction = new DictAiFunction();

    // 战斗配置表
    public DictBattleConfig dictBattleConfig = new DictBattleConfig();

    // 战斗类型
    public DictBattleType dictBattleType = new DictBattleType();

    // boss配置表
    public DictBossEnemy dictBossEnemy = new DictBossEnemy();

    // 公共行为表
    public DictCommoneBehaviour dictCommoneBehaviour = new DictCommoneBehaviour();

    // 公共行为集合
    public DictCommoneBehaviourCollection dictCommoneBehaviourCollection = new DictCommoneBehaviourCollection();

    // 公共行为集合发动条件表
    public DictCommoneBehaviourCollectionCondition dictCommoneBehaviourCollectionCondition = new DictCommoneBehaviourCollectionCondition();

    // 公共属性表
    public DictCommonAttribute dictCommonAttribute = new DictCommonAttribute();

    // 公共技能表
    public DictCommonSkill dictCommonSkill = new DictCommonSkill();

    // 副本配置
    public DictCopy dictCopy = new DictCopy();

    // 副本敌人配置
    public DictCopyEnemy dictCopyEnemy = new DictCopyEnemy();

    // 副本动态阻挡配置
    public DictCopyObstacle dictCopyObstacle = new DictCopyObstacle();

    // 副本目标
    public DictCopyOrder dictCopyOrder = new DictCopyOrder();

    // 副本目标变量配置表
    public DictCopyTarget dictCopyTarget = new DictCopyTarget();

    // 飘字效果表
    public DictFloatTime dictFloatTime = new DictFloatTime();

    // 阻挡配置表
    public DictObstacle dictObstacle = new DictObstacle();

    // 场景表
    public DictScene dictScene = new DictScene();

    // 场景郎中Npc配置表
    public DictSceneDoctorNpc dictSceneDoctorNpc = new DictSceneDoctorNpc();

    // 场景敌人配置表
    public DictSceneEnemy dictSceneEnemy = new DictSceneEnemy();

    // 场景敌人冒泡对话配置表（默认推送）
    public DictSceneEnemyBubble dictSceneEnemyBubble = new DictSceneEnemyBubble();

    // 场景交换点配置表
    public DictSceneExchange dictSceneExchange = new DictSceneExchange();

    // 场景道具配置表
    public DictSceneItem dictSceneItem = new DictSceneItem();

    // 场景道具属性功能配置表
    public DictSceneItemAttribtueFun dictSceneItemAttribtueFun = new DictSceneItemAttribtueFun();

    // 场景Npc配置表
    public DictSceneNpc dictSceneNpc = new DictSceneNpc();

    // 场景关键点配置表
    public DictScenePoint dictScenePoint = new DictScenePoint();

    // 安全区配置表
    public DictSceneSafeArea dictSceneSafeArea = new DictSceneSafeArea();

    // 场景摄像机路径表
    public DictSenceRouteCamera dictSenceRouteCamera = new DictSenceRouteCamera();

    // 触发器配置表
    public DictTrigger dictTrigger = new DictTrigger();

    // 触发器配置集合
    public DictTriggerCollection dictTriggerCollection = new DictTriggerCollection();

    // 血战配置表
    public DictBloodBattleConfig dictBloodBattleConfig = new DictBloodBattleConfig();

    // 破阵BUFF表
    public DictBreakThroughBuff dictBreakThroughBuff = new DictBreakThroughBuff();

    // 破阵难度表
    public DictBreakThroughLevel dictBreakThroughLevel = new DictBreakThroughLevel();

    // 破阵难度类型表
    public DictBreakThroughLevelType dictBreakThroughLevelType = new DictBreakThroughLevelType();

    // 破阵积分奖励表
    public DictBreakThroughPointReward dictBreakThroughPointReward = new DictBreakThroughPointReward();

    // 破阵历史积分奖励道具表
    public DictBreakThroughPointRewardItem dictBreakThroughPointRewardItem = new DictBreakThroughPointRewardItem();

    // 破阵排名奖励表
    public DictBreakThroughRankReward dictBreakThroughRankReward = new DictBreakThroughRankReward();

    // 破阵名次奖励道具表
    public DictBreakThroughRankRewardItem dictBreakThroughRankRewardItem = new DictBreakThroughRankRewardItem();

    // 选英雄界面场景摄像机参数
    public DictInitialSceneCamer dictInitialSceneCamer = new DictInitialSceneCamer();

    // 冠军塔配置表
    public DictChampionsConfig dictChampionsConfig = new DictChampionsConfig();

    // 聊天内容配置表
    public DictChat dictChat = new DictChat();

    // 聊天提示配置表
    public DictChatPrompt dictChatPrompt = new DictChatPrompt();

    // 冲穴表
    public DictChongXue dictChongXue = new DictChongXue();

    // 冲穴效果表
    public DictChongXueEffect dictChongXueEffect = new DictChongXueEffect();

    // 冲穴阶段表
    public DictChongXueLevel dictChongXueLevel = new DictChongXueLevel();

    // 通用配置表
    public DictCommonConfig dictCommonConfig = new DictCommonConfig();

    // 功能配置表
    public DictModule dictModule = new DictModule();

    // 玩法表
    public DictPlayMethod dictPlayMethod = new DictPlayMethod();

    // 道具获得来源表
    public DictPropSource dictPropSource = new DictPropSource();

    // 队伍位置对应玩法表
    public DictTeamPos dictTeamPos = new DictTeamPos();

    // 军团国战战术指令模板配置表
    public DictCountryOperationTemplate dictCountryOperationTemplate = new DictCountryOperationTemplate();

    // 国战官衔表
    public DictCountryTitle dictCountryTitle = new DictCountryTitle();

    // 国战配置表
    public DictCountryWarConfig dictCountryWarConfig = new DictCountryWarConfig();

    // 国战旗帜配置表
    public DictCountryWarFlag dictCountryWarFlag = new DictCountryWarFlag();

    // 国战击杀排名奖励
    public DictCountryWarKillRankReward dictCountryWarKillRankReward = new DictCountryWarKillRankReward();

    // 国战击杀排名奖励道具
    public DictCountryWarKillRankRewardItem dictCountryWarKillRankRewardItem = new DictCountryWarKillRankRewardItem();

    // 国战国王命令表
    public DictCountryWarKingCommand dictCountryWarKingCommand = new DictCountryWarKingCommand();

    // 国战武器配置表
    public DictCountryWarWeapon dictCountryWarWeapon = new DictCountryWarWeapon();

    // 官衔技能配置表
    public DictOfficialsSkill dictOfficialsSkill = new DictOfficialsSkill();

    // 国战随机奖励表
    public DictRandomCountryReward dictRandomCountryReward = new DictRandomCountryReward();

    // 新手宝箱表
    public DictTreasureBox dictTreasureBox = new DictTreasureBox();

    // Buff建筑链表
    public DictTreasureBuffBuildingEffect dictTreasureBuffBuildingEffect = new DictTreasureBuffBuildingEffect();

    // 季章触发配置表
    public DictBubbleTrigger dictBubbleTrigger = new DictBubbleTrigger();

    // 季章伙伴模型配置表
    public DictEpisodeModelEquip dictEpisodeModelEquip = new DictEpisodeModelEquip();

    // 季章步表
    public DictEpisodeStep dictEpisodeStep = new DictEpisodeStep();

    // 季章触发配置表
    public DictEpisodeTrigger dictEpisodeTrigger = new DictEpisodeTrigger();

    // 冲穴战力系数表
    public DictChongXueFightPower dictChongXueFightPower = new DictChongXueFightPower();

    // 战力系数表
    public DictFightPower dictFightPower = new DictFightPower();

    // 坐骑战力系数表
    public DictRideFightPower dictRideFightPower = new DictRideFightPower();

    // 通玄战力系数表
    public DictTongXuanFightPower dictTongXuanFightPower = new DictTongXuanFightPower();

    // 阵法战力系数表
    public DictZhenFaFightPower dictZhenFaFightPower = new DictZhenFaFightPower();

    // 传记表
    public DictBiographyReward dictBiographyReward = new DictBiographyReward();

    // 精英副本重置钻石花费表
    public DictEliteFubenResetingCost dictEliteFubenResetingCost = new DictEliteFubenResetingCost();

    // 章节表
    public DictFubenChapter dictFubenChapter = new DictFubenChapter();

    // 副本章节宝箱奖励表
    public DictFubenChapterBoxReward dictFubenChapterBoxReward = new DictFubenChapterBoxReward();

    // 宝箱类型表
    public DictFubenChapterBoxType dictFubenChapterBoxType = new DictFubenChapterBoxType();

    // 首次掉落
    public DictFubenFirstDrop dictFubenFirstDrop = new DictFubenFirstDrop();

    // 获得道具表
    public DictGetbackinfo dictGetbackinfo = new DictGetbackinfo();

    // 金手指配置表
    public DictGoldFinger dictGoldFinger = new DictGoldFinger();

    // 物品统一表
    public DictGoods dictGoods = new DictGoods();

    // 新手礼包对应道具
    public DictGoodsNoviceBoxReward dictGoodsNoviceBoxReward = new DictGoodsNoviceBoxReward();

    // 物品属性表
    public DictGoodsProp dictGoodsProp = new DictGoodsProp();

    // 物品类型表
    public DictGoodsType dictGoodsType = new DictGoodsType();

    // 万能碎片对应的道具配置表
    public DictOneMoreBoxReward dictOneMoreBoxReward = new DictOneMoreBoxReward();

    // 引导条件表
    public DictGuideCondition dictGuideCondition = new DictGuideCondition();

    // 引导步骤表
    public DictGuideStep dictGuideStep = new DictGuideStep();

    // 引导系统base表
    public DictGuideUnit dictGuideUnit = new DictGuideUnit();

    // 英雄表
    public DictHero dictHero = new DictHero();

    // 英雄模型动作表
    public DictHeroAnimation dictHeroAnimation = new DictHeroAnimation();

    // 英雄资质随机区间表
    public DictHeroBorn dictHeroBorn = new DictHeroBorn();

    // 英雄分支星级配置表
    public DictHeroBranchStar dictHeroBranchStar = new DictHeroBranchStar();

    // 英雄分支星级属性值表
    public DictHeroBranchStarProp dictHeroBranchStarProp = new DictHeroBranchStarProp();

    // 英雄等级对照表
    public DictHeroLevel dictHeroLevel = new DictHeroLevel();

    // 英雄模型缩放值表
    public DictHeroModelscale dictHeroModelscale = new DictHeroModelscale();

    // 英雄品阶配置表
    public DictHeroQuality dictHeroQuality = new DictHeroQuality();

    // 英雄提升物品清单表
    public DictHeroQualityGoods dictHeroQualityGoods = new DictHeroQualityGoods();

    // 英雄关系表
    public DictHeroRelation dictHeroRelation = new DictHeroRelation();

    // 选择英雄角色类型表
    public DictHeroSelectActor dictHeroSelectActor = new DictHeroSelectActor();

    // 英雄星级表
    public DictHeroStar dictHeroStar = new DictHeroStar();

    // 英雄星级属性值表
    public DictHeroStarProp dictHeroStarProp = new DictHeroStarProp();

    // 英雄召唤表
    public DictHeroSummon dictHeroSummon = new DictHeroSummon();

    // 英雄聚力属性功能衰减表
    public DictHeroGatherAttri dictHeroGatherAttri = new DictHeroGatherAttri();

    // 英雄聚力属性数据表
    public DictHeroGatherAttriDataManager dictHeroGatherAttriData = DictHeroGatherAttriDataManager.Instance;

    // 英雄聚力组合数据表
    public DictHeroGatherCombination dictHeroGatherCombination = new DictHeroGatherCombination();

    // 英雄聚力天赋系数表
    public DictHeroGatherGiftFactor dictHeroGatherGiftFactor = new DictHeroGatherGiftFactor();

    // 英雄聚力等级表
    public DictHeroGatherLevel dictHeroGatherLevel = new DictHeroGatherLevel();

    // 英雄聚力品质系数表
    public DictHeroGatherQualityFactor dictHeroGatherQualityFactor = new DictHeroGatherQualityFactor();

    // 英雄聚力星级系数表
    public DictHeroGatherStarFactor dictHeroGatherStarFactor = new DictHeroGatherStarFactor();

    // 英雄上阵英雄加成星级数据表
    public DictHeroHelpfightAllStarBuf dictHeroHelpfightAllStarBuf = new DictHeroHelpfightAllStarBuf();

    // 英雄上阵战力数据表
    public DictHeroHelpfightFightPower dictHeroHelpfightFightPower = new DictHeroHelpfightFightPower();

    // 英雄上阵等级数据表
    public DictHeroHelpfightLevelInfo dictHeroHelpfightLevelInfo = new DictHeroHelpfightLevelInfo();

    // 英雄上阵品阶数据表
    public DictHeroHelpfightOneStarBuf dictHeroHelpfightOneStarBuf = new DictHeroHelpfightOneStarBuf();

    // 英雄等级对照表
    public DictAllLevels dictAllLevels = new DictAllLevels();

    // 摄像机轨迹配置表
    public DictCamTrack dictCamTrack = new DictCamTrack();

    // 加载提示表
    public DictLoadingTips dictLoadingTips = new DictLoadingTips();

    // 世界地图板块配置表
    public DictWorldArea dictWorldArea = new DictWorldArea();

    // city绑定二期修改功能确认表
    public DictFightName dictFightName = new DictFightName();

    // 部位数据表
    public DictPart dictPart = new DictPart();

    // 部位单元数据表
    public DictPartUnit dictPartUnit = new DictPartUnit();

    // 部位单元基础属性数据表
    public DictPartUnitBaseProp dictPartUnitBaseProp = new DictPartUnitBaseProp();

    // 部位单元材料修改表
    public DictPartUnitDefault dictPartUnitDefault = new DictPartUnitDefault();

    // 部位单元重数加成属性数据表
    public DictPartUnitLevelUpNormal dictPartUnitLevelUpNormal = new DictPartUnitLevelUpNormal();

    // 部位单元重数加成属性修正数据表
    public DictPartUnitLevelUpSpecial dictPartUnitLevelUpSpecial = new DictPartUnitLevelUpSpecial();

    // 部位单元品阶数据表
    public DictPartUnitQuality dictPartUnitQuality = new DictPartUnitQuality();

    // 部位单元品阶属性数据表
    public DictPartUnitQualityPropNormal dictPartUnitQualityPropNormal = new DictPartUnitQualityPropNormal();

    // 部位单元品阶重数加成属性数据表
    public DictPartUnitQualityPropSpecial dictPartUnitQualityPropSpecial = new DictPartUnitQualityPropSpecial();

    // 部位单元品阶提升数据表
    public DictPartUnitQualityUp dictPartUnitQualityUp = new DictPartUnitQualityUp();

    // 部位单元英雄组提升数据表
    public DictPartUnitQualityUpHeroGroup dictPartUnitQualityUpHeroGroup = new DictPartUnitQualityUpHeroGroup();

    // 部位单元品阶提升所需数据表
    public DictPartUnitQualityUpNeed dictPartUnitQualityUpNeed = new DictPartUnitQualityUpNeed();

    // 部位单元羁绊数据表
    public DictPartUnitRelation dictPartUnitRelation = new DictPartUnitRelation();

    // 部位单元资源数据表
    public DictPartUnitRes dictPartUnitRes = new DictPartUnitRes();

    // 部位单元降星所需数据表
    public DictPartUnitStarDown dictPartUnitStarDown = new DictPartUnitStarDown();

    // 部位单元星级属性
    public DictPartUnitStarPropNormal dictPartUnitStarPropNormal = new DictPartUnitStarPropNormal();

    // 部位单元星级重数加成属性数据表
    public DictPartUnitStarPropSpecial dictPartUnitStarPropSpecial = new DictPartUnitStarPropSpecial();

    // 部位单元升星所需数据表
    public DictPartUnitStarUp dictPartUnitStarUp = new DictPartUnitStarUp();

    // 玩家等级对照表
    public DictPlayerLevel dictPlayerLevel = new DictPlayerLevel();

    // 场景弹出文本配置表
    public DictPopSceneText dictPopSceneText = new DictPopSceneText();

    // 界面弹出配置表
    public DictPopWindow dictPopWindow = new DictPopWindow();

    // 界面弹出礼包奖励配置表
    public DictPopWindowReward dictPopWindowReward = new DictPopWindowReward();

    // 充值配置表
    public DictPushPayCondition dictPushPayCondition = new DictPushPayCondition();

    // 坐骑配置表
    public DictRide dictRide = new DictRide();

    // 坐骑战车表
    public DictRideCostume dictRideCostume = new DictRideCostume();

    // 坐骑等级对照表
    public DictRideLevel dictRideLevel = new DictRideLevel();

    // 坐骑品阶配置表
    public DictRideQuality dictRideQuality = new DictRideQuality();

    // 坐骑技能配置表
    public DictRideSkillLevelUp dictRideSkillLevelUp = new DictRideSkillLevelUp();

    // 商品配置表
    public DictShopItem dictShopItem = new DictShopItem();

    // 镜头抖动表
    public DictCameraShake dictCameraShake = new DictCameraShake();

    // 英雄技能表
    public DictHeroSkill dictHeroSkill = new DictHeroSkill();

    // 技能释放摄像机慢镜头控制表
    public DictHeroSkillCameraSlow dictHeroSkillCameraSlow = new DictHeroSkillCameraSlow();

    // 公共技能利用释放特效前置
    public DictHeroSkillEarly dictHeroSkillEarly = new DictHeroSkillEarly();

    // 英雄技能阶级表
    public DictHeroSkillLevel dictHeroSkillLevel = new DictHeroSkillLevel();

    // 技能位移表
    public DictHeroSkillMove dictHeroSkillMove = new DictHeroSkillMove();

    // 技能阶级属性修正表
    public DictHeroSkillProp dictHeroSkillProp = new DictHeroSkillProp();

    // 释放的技能作用到角色身上的信息配置
    public DictHeroSkillRelease dictHeroSkillRelease = new DictHeroSkillRelease();

    // 技能释放BUFF表
    public DictHeroSkillReleaseBuff dictHeroSkillReleaseBuff = new DictHeroSkillReleaseBuff();

    // 技能目标身上特效位置表
    public DictHeroSkillReleaseEffectBone dictHeroSkillReleaseEffectBone = new DictHeroSkillReleaseEffectBone();

    // 技能释放投射物
    public DictHeroSkillReleaseProject dictHeroSkillReleaseProject = new DictHeroSkillReleaseProject();

    // 技能释放召唤物
    public DictHeroSkillReleaseSummon dictHeroSkillReleaseSummon = new DictHeroSkillReleaseSummon();

    // 技能动作触发事件
    public DictHeroSkillTrigger dictHeroSkillTrigger = new DictHeroSkillTrigger();

    // 大招释放摄像机分镜头配置表
    public DictUltraSkillCamera dictUltraSkillCamera = new DictUltraSkillCamera();

    // 大招释放特效表
    public DictUltraSkillWord dictUltraSkillWord = new DictUltraSkillWord();

    // 响应属性重置目标表
    public DictTalismanAttrResetTarget dictTalismanAttrResetTarget = new DictTalismanAttrResetTarget();

    // 响应属性类型表
    public DictTalismanAttrType dictTalismanAttrType = new DictTalismanAttrType();

    // 保存随机相关的东西和属性
    public DictTalismanSkinLib dictTalismanSkinLib = new DictTalismanSkinLib();

    // 动作图标表
    public DictActionIcon dictActionIcon = new DictActionIcon();

    // 守护武将表(废弃)
    public DictConvoy dictConvoy = new DictConvoy();

    // 伤害类型图片表
    public DictDamage dictDamage = new DictDamage();

    // 有些npc播放动作时需要模型消失，这个表配置哪些动作是需要消失的
    public DictNpcVisible dictNpcVisible = new DictNpcVisible();

    // 七日目标配置表
    public DictSevenTarget dictSevenTarget = new DictSevenTarget();

    // 任务对话内容配置表
    public DictTaskAnim dictTaskAnim = new DictTaskAnim();

    // 任务base表
    public DictTaskBase dictTaskBase = new DictTaskBase();

    // 章基础奖励配置表
    public DictTaskCirculationBaseReward dictTaskCirculationBaseReward = new DictTaskCirculationBaseReward();

    // 环章奖励配置表
    public DictTaskCirculationSectionReward dictTaskCirculationSectionReward = new DictTaskCirculationSectionReward();

    // QTE假出模型任务配置表
    public DictTaskFakeModel dictTaskFakeModel = new DictTaskFakeModel();

    // 任务提示图标表
    public DictTaskIcon dictTaskIcon = new DictTaskIcon();

    // 任务奖励表
    public DictTaskReward dictTaskReward = new DictTaskReward();

    // 任务目标星级奖励
    public DictTaskStarReward dictTaskStarReward = new DictTaskStarReward();

    // 任务目标表
    public DictTaskTarget dictTaskTarget = new DictTaskTarget();

    // 任务目标类型表
    public DictTaskTargetType dictTaskTargetType = new DictTaskTargetType();

    // 武馆巡逻运镖车表
    public DictTruck dictTruck = new DictTruck();

    // 队伍目的表表
    public DictTeamPurpose dictTeamPurpose = new DictTeamPurpose();

    // 常用常量表（废弃）
    public DictTipShowType dictTipShowType = new DictTipShowType();

    // 称号表
    public DictTitle dictTitle = new DictTitle();

    // 称号天加奖励表
    public DictTitleDailyReward dictTitleDailyReward = new DictTitleDailyReward();

    // 通玄表
    public DictTongxuan dictTongxuan = new DictTongxuan();

    // 通玄图标表
    public DictTongxuanIcon dictTongxuanIcon = new DictTongxuanIcon();

    // 通玄等级解锁路数表
    public DictTongxuanLevelUnlock dictTongxuanLevelUnlock = new DictTongxuanLevelUnlock();

    // 通玄升级表
    public DictTongxuanLevelUpInfo dictTongxuanLevelUpInfo = new DictTongxuanLevelUpInfo();

    // 通玄类型表
    public DictTongxuanSubType dictTongxuanSubType = new DictTongxuanSubType();

    // 通玄类型表
    public DictTongxuanType dictTongxuanType = new DictTongxuanType();

    // 女帝表
    public DictGetNvdiReward dictGetNvdiReward = new DictGetNvdiReward();

    // 家族副本文本表
    public DictUnionCopyDescribe dictUnionCopyDescribe = new DictUnionCopyDescribe();

    // 帮派称谓表
    public DictUnionPositionName dictUnionPositionName = new DictUnionPositionName();

    // 家族排行榜
    public DictUnionRanklistReward dictUnionRanklistReward = new DictUnionRanklistReward();

    // 会员表
    public DictVip dictVip = new DictVip();

    // VIP聊天名字颜色表
    public DictVipChatNameColor dictVipChatNameColor = new DictVipChatNameColor();

    // VIP礼包表
    public DictVipGift dictVipGift = new DictVipGift();

    // VIP特权
    public DictVipRight dictVipRight = new DictVipRight();

    // 世界Boss基础奖励表
    public DictWorldBossBaseReward dictWorldBossBaseReward = new DictWorldBossBaseReward();

    // 世界Boss配置表
    public DictWorldBossConfig dictWorldBossConfig = new DictWorldBossConfig();

    // 世界Boss排名奖励表
    public DictWorldBossRankReward dictWorldBossRankReward = new DictWorldBossRankReward();

    // 世界Boss奖励表
    public DictWorldBossReward dictWorldBossReward = new DictWorldBossReward();

    // 地图区域表
    public DictWorldAreaMap dictWorldAreaMap = new DictWorldAreaMap();

    // 心决表
    public DictXinjue dictXinjue = new DictXinjue();

    // 心决基础属性表
    public DictXinjueBaseProp dictXinjueBaseProp = new DictXinjueBaseProp();

    // 心决属性表
    public DictXinjueExtraProp dictXinjueExtraProp = new DictXinjueExtraProp();

    // 心决技能表
    public DictXinjueExtraSkill dictXinjueExtraSkill = new DictXinjueExtraSkill();

    // 心决升级消耗表
    public DictXinjueStarUp dictXinjueStarUp = new DictXinjueStarUp();

    // 阵法表
    public DictZhenFa dictZhenFa = new DictZhenFa();

    // 阵眼表
    public DictZhenYan dictZhenYan = new DictZhenYan();

    // 阵法提升表
    public DictZhenYanLevelUp dictZhenYanLevelUp = new DictZhenYanLevelUp();
}
