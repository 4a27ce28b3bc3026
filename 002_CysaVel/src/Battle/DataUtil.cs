/*
 * Converts battle-setup data into the engine's InputPlayerData and InputHeroData records. The
 * sources are protobuf messages from the server, config tables reached through the Dict* managers,
 * and the local player's managers. The team builders (arena, cross-server ladder, break-through
 * and its enemies) follow one pattern: they create one InputHeroData per hero, place it at a
 * configured spawn point, and fill it through the private attribute, ride and skill helpers. They
 * then split the heroes into two InputPlayerData groups by team position and sort each group. The
 * scene builders (other players, monsters, NPCs, war weapons, flags and summons) wrap a single
 * hero. They use either the full player path, the simplified player path, or the monster-table
 * path built on SetMonsterAttribute and SetMonsterSkill. Later setters overwrite earlier ones, so
 * the order of calls inside each builder decides which value the engine finally sees. The treasure
 * helpers copy server state into small engine records.
 */
using UnityEngine;
using CysaVel;
using Battle.Engine;
using System.Collections.Generic;
using Battle.Engine.InputData;
using System;
using System.Linq;

namespace Battle
{
/// <summary>
/// Static helper with no fields of its own; every method reads the SceneManager, DictDataManager
/// and other manager singletons directly.
/// </summary>
public class DataUtil
{
    /// <summary>
    /// Builds the arena teams from one fighting object; isAttact picks the spawn-point half and the
    /// camp, and the result holds zero, one or two InputPlayerData records depending on which team
    /// positions occur.
    /// </summary>
    public static List<InputPlayerData> GetArenaInputPlayerData(CysaVel.PB.PlayerFightingObj data, RandomUtil random, bool isAttact)
    {
        List<InputPlayerData> result = new List<InputPlayerData>();

        InputPlayerData datas = new InputPlayerData();
        InputPlayerData datas2 = new InputPlayerData();


        // The two groups get separate engine ids but identical player details, so both are shown
        // as the same player.
        datas.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        DataUtil.GetPlayerDetailData(data.instPlayers, datas);
        datas2.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        DataUtil.GetPlayerDetailData(data.instPlayers, datas2);


        // Spawn points are looked up by the scene resource id of the current arena scene plus each
        // id from the ArenaBattleBornPoints config list, in config order.
        DictScene.Model senceModel = ArenaManager.Instance.CurArenaInfo.BattleInfo.SceneModel;
        List<DictScenePointManager.Model> bornPositions = new List<DictScenePointManager.Model>();
        foreach (int id in ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.ArenaBattleBornPoints))
        {
            DictScenePointManager.Model model = DictScenePointManager.Instance.GetModel(senceModel.sence_res_id, id);
            bornPositions.Add(model);
        }
        // Attackers read spawn points from index 0 and defenders from index 4; a defender hero
        // with roleType 2 stands on point 6, so the config list needs at least 4 more entries than
        // the highest attacker index.
        int start = 0;
        if (isAttact)
        {
            start = 0;
        }
        else
        {
            start = 4;
        }

        List<InputHeroData> heroDataList = new List<InputHeroData>();
        foreach (var hero in data.heroInfos)
        {
            InputHeroData inputHero = new InputHeroData();

            heroDataList.Add(inputHero);

            // roleType does two jobs: it is the HeroTeamPos enum value and the offset into the
            // spawn-point list.
            inputHero.heroTeamPos = (HeroTeamPos)hero.roleType;
            inputHero.positionX = bornPositions[start + hero.roleType].positionx;
            inputHero.positionZ = bornPositions[start + hero.roleType].positionz;
            inputHero.positionY = bornPositions[start + hero.roleType].PositionY;
            inputHero.EulerY = bornPositions[start + hero.roleType].eluery;
            inputHero.objType = ObjType.PLAYER;

            // Scales the random value by uint.MaxValue to produce a per-hero seed; if the value is
            // 0.5, the seed is roughly half of uint.MaxValue.
            inputHero.randomSeed = (long)(random.value * uint.MaxValue);
            // Runs after the position is set; it fills hero id, level, attributes, ride and every
            // skill group, and it writes heroTeamPos again from the same roleType.
            DataUtil.GetHeroDetailData(data, inputHero, hero);
            inputHero.aiClass = AIClass.PVP;

            // Attacking heroes take the THE_LONE_RANGER camp and defending heroes take LIANG, so
            // both sides of one fight must be built with opposite isAttact values.
            if (isAttact)
                inputHero.logicCampType = CampType.THE_LONE_RANGER;
            else
                inputHero.logicCampType = CampType.LIANG;

        }
        datas.heroDatas = new List<InputHeroData>();
        datas2.heroDatas = new List<InputHeroData>();

        // TEAM_MAIN and TEAM_MEMBER_One go to the first group; every other position goes to the
        // second.
        foreach (var item in heroDataList)
        {
            if (item.heroTeamPos == HeroTeamPos.TEAM_MAIN || item.heroTeamPos == HeroTeamPos.TEAM_MEMBER_One)
            {
                datas.heroDatas.Add(item);
            }
            else
            {
                datas2.heroDatas.Add(item);
            }
        }


        // Sorts each group by ascending team-position value, so the lower position leads its group
        // regardless of server order.
        datas.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
        {
            return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
        }
        );       

        datas2.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
        {
            return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
        });

        // Empty groups are dropped, so callers cannot assume the first result entry is the
        // TEAM_MAIN group.
        if (datas.heroDatas.Count > 0)
        {
            result.Add(datas);
        }
        if (datas2.heroDatas.Count > 0)
        {
            result.Add(datas2);
        }

        return result;
    }

    /// <summary>
    /// Cross-server ladder version of the arena builder; only the scene comes from the ladder
    /// battle info, while spawn ids, offsets, camps and grouping are the same.
    /// </summary>
    public static List<InputPlayerData> GetKuafuTiantiInputPlayerData(CysaVel.PB.PlayerFightingObj data, RandomUtil random, bool isAttact)
    {
        List<InputPlayerData> result = new List<InputPlayerData>();

        InputPlayerData datas = new InputPlayerData();
        InputPlayerData datas2 = new InputPlayerData();


        datas.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        DataUtil.GetPlayerDetailData(data.instPlayers, datas);
        datas2.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        DataUtil.GetPlayerDetailData(data.instPlayers, datas2);
        //跨服的场景信息
        DictScene.Model senceModel = KuaFuManager.Instance.TiantiManager.BattleInfo.SceneModel;//跨服天梯
        //竞技场的出生点
        List<DictScenePointManager.Model> bornPositions = new List<DictScenePointManager.Model>();
        // Spawn ids still come from the ArenaBattleBornPoints config, resolved against the ladder
        // scene's resource id.
        foreach (int id in ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.ArenaBattleBornPoints))
        {
            DictScenePointManager.Model model = DictScenePointManager.Instance.GetModel(senceModel.sence_res_id, id);
            bornPositions.Add(model);
        }
        // Same 0 or 4 offset as in the arena builder; for example, a defender with roleType 1 uses
        // spawn point 5.
        int start = 0;
        if (isAttact)
        {
            start = 0;
        }
        else
        {
            start = 4;
        }

        List<InputHeroData> heroDataList = new List<InputHeroData>();

        //跨服天梯 hero队伍
        foreach (var hero in data.heroInfos)
        {
            InputHeroData inputHero = new InputHeroData();
            heroDataList.Add(inputHero);
            inputHero.heroTeamPos = (HeroTeamPos)hero.roleType;
            inputHero.positionX = bornPositions[start + hero.roleType].positionx;
            inputHero.positionZ = bornPositions[start + hero.roleType].positionz;
            inputHero.positionY = bornPositions[start + hero.roleType].PositionY;
            inputHero.EulerY = bornPositions[start + hero.roleType].eluery;
            inputHero.objType = ObjType.PLAYER;

            // Each hero draws its own seed from the shared RandomUtil, so the seeds depend on the
            // order of heroInfos.
            inputHero.randomSeed = (long)(random.value * uint.MaxValue);
            DataUtil.GetHeroDetailData(data, inputHero, hero);
            inputHero.aiClass = AIClass.PVP;

            // Attackers are THE_LONE_RANGER and defenders are LIANG, as in the arena builder.
            if (isAttact)
                inputHero.logicCampType = CampType.THE_LONE_RANGER;
            else
                inputHero.logicCampType = CampType.LIANG;

        }
        datas.heroDatas = new List<InputHeroData>();
        datas2.heroDatas = new List<InputHeroData>();

        // Splits into the TEAM_MAIN/TEAM_MEMBER_One group and the rest.
        foreach (var item in heroDataList)
        {
            if (item.heroTeamPos == HeroTeamPos.TEAM_MAIN || item.heroTeamPos == HeroTeamPos.TEAM_MEMBER_One)
            {
                datas.heroDatas.Add(item);
            }
            else
            {
                datas2.heroDatas.Add(item);
            }
        }


        datas.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
        {
            return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
        }
        );


        datas2.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
        {
            return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
        });

        // Only non-empty groups are returned.
        if (datas.heroDatas.Count > 0)
        {
            result.Add(datas);
        }
        if (datas2.heroDatas.Count > 0)
        {
            result.Add(datas2);
        }

        return result;
    }


    /// <summary>
    /// 给闯关本地战斗用的
    /// </summary>
    /// <param name="data">BadMan.PB.PlayerFightingObj.</param>
    public static List<InputPlayerData> GetBreakInputPlayerData(CysaVel.PB.PlayerFightingObj data, RandomUtil random)
    {
        // Builds the local player's team for a break-through battle; it takes no attack flag
        // because this side is always placed on the player's own spawn points.
        List<InputPlayerData> result = new List<InputPlayerData>();
        InputPlayerData datas = new InputPlayerData();
        InputPlayerData datas2 = new InputPlayerData();


        datas.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        DataUtil.GetPlayerDetailData(data.instPlayers, datas);
        datas2.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        DataUtil.GetPlayerDetailData(data.instPlayers, datas2);


        // The scene and spawn ids come from BreakThroughManager's battle info rather than from the
        // common config.
        DictScene.Model senceModel = BreakThroughManager.Instance.BattleInfo.BreakBattleScene;
        List<DictScenePointManager.Model> bornPositions = new List<DictScenePointManager.Model>();
        // Spawn points are collected in the order of BreakBattleMyHeroPosIds, so the list position
        // must match the roleType that uses it.
        foreach (int id in BreakThroughManager.Instance.BattleInfo.BreakBattleMyHeroPosIds)
        {
            DictScenePointManager.Model model = DictScenePointManager.Instance.GetModel(senceModel.sence_res_id, id);
            bornPositions.Add(model);
        }

        List<InputHeroData> heroDataList = new List<InputHeroData>();

        foreach (var hero in data.heroInfos)
        {
            InputHeroData inputHero = new InputHeroData();

            heroDataList.Add(inputHero);

            inputHero.heroTeamPos = (HeroTeamPos)hero.roleType;
            // No offset is applied here: roleType 2 reads the third spawn point directly.
            inputHero.positionX = bornPositions[hero.roleType].positionx;
            inputHero.positionZ = bornPositions[hero.roleType].positionz;
            inputHero.positionY = bornPositions[hero.roleType].PositionY;
            inputHero.EulerY = bornPositions[hero.roleType].eluery;
            inputHero.objType = ObjType.PLAYER;
            inputHero.randomSeed = (long)(random.value * uint.MaxValue);
            // Even roleTypes get the MAIN AI and odd ones get TEAM_MEMBER; for example, roleType 3
            // runs TEAM_MEMBER AI.
            if (hero.roleType % 2 == 0)
            {
                inputHero.aiClass = Battle.Engine.AIClass.MAIN;
            }
            else
            {
                inputHero.aiClass = Battle.Engine.AIClass.TEAM_MEMBER;
            }

            // Runs after aiClass is set; the detail helper sets no AI class, so the parity choice
            // stands.
            DataUtil.GetHeroDetailData(data, inputHero, hero);

            // Every hero built here is in the THE_LONE_RANGER camp.
            inputHero.logicCampType = CampType.THE_LONE_RANGER;
        }






        // Same two-way split and sort as in the PVP builders.
        datas.heroDatas = new List<InputHeroData>();
        datas2.heroDatas = new List<InputHeroData>();
        foreach (var item in heroDataList)
        {
            if (item.heroTeamPos == HeroTeamPos.TEAM_MAIN || item.heroTeamPos == HeroTeamPos.TEAM_MEMBER_One)
            {
                datas.heroDatas.Add(item);
            }
            else
            {
                datas2.heroDatas.Add(item);
            }
        }


        datas.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
        {
            return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
        }
        );


        datas2.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
        {
            return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
        });

        // Returns only the groups that received heroes.
        if (datas.heroDatas.Count > 0)
        {
            result.Add(datas);
        }
        if (datas2.heroDatas.Count > 0)
        {
            result.Add(datas2);
        }

        return result;
    }



    /// <summary>
    /// Builds the break-through enemy side from server enemy entries; base stats come from the
    /// copy-enemy table, then the server's hero properties and remaining HP, MP and anger.
    /// </summary>
    public static List<InputPlayerData> GetBreakEnemyPlayerData(List<CysaVel.PB.BreakThroughEnemyInfo> es, RandomUtil ut)
    {
        //本地战斗，数据是在包里的，读了就行了
        DictCopyEnemyManager.Instance.Load("0", null, true);




        // The lists and guids are set up before the loop, unlike the player builders, which assign
        // heroDatas after it.
        List<InputPlayerData> datas = new List<InputPlayerData>();

        InputPlayerData datas1 = new InputPlayerData();
        InputPlayerData datas2 = new InputPlayerData();
        datas1.heroDatas = new List<InputHeroData>();
        datas1.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        datas2.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        datas2.heroDatas = new List<InputHeroData>();


        List<InputHeroData> heroDataList = new List<InputHeroData>();

        foreach (var e in es)
        {


            // The enemy's table row is found by the enemyId the server sent.
            DictCopyEnemyManager.Model eModel = DictCopyEnemyManager.Instance.GetModel(e.enemy.enemyId);


            // The enemy's spawn point id is read from BreakBattleEnemyPosId by roleType, the same
            // way player spawns are indexed.
            int pos = BreakThroughManager.Instance.BattleInfo.BreakBattleEnemyPosId[e.roleType];

            DictScene.Model senceModel = BreakThroughManager.Instance.BattleInfo.BreakBattleScene;
            DictScenePointManager.Model positionModel = DictScenePointManager.Instance.GetModel(senceModel.sence_res_id, pos);





            // Starts from the monster template (camp from friend_type, table attributes, skills,
            // equipment); the lines below replace part of it.
            InputHeroData retData = GetInputHeroData(eModel);
            // The seed comes from the server instead of the local RandomUtil, so enemy behaviour
            // follows what the server chose.
            retData.randomSeed = e.seed;
            retData.heroId = eModel.heroid;
            retData.heroTeamPos = (HeroTeamPos)e.roleType;
            retData.aiClass = AIClass.PVP;
            // Level is fixed at 1 for these enemies whatever the table says.
            retData.level = 1;
            retData.positionX = positionModel.positionx;
            retData.positionZ = positionModel.positionz;
            retData.positionY = positionModel.PositionY;
            retData.EulerY = positionModel.eluery;
            retData.copyEnemyId = e.enemy.enemyId;
            // An enemy whose remaining HP is zero or below is created already dead.
            retData.defaultDead = e.spareHP <= 0 ? true : false;
            retData.anger = e.spareAnger;
            retData.hp = e.spareHP;
            retData.mp = e.spareMp;
            // Must stay after the spare values: it overwrites maximum HP, MP and anger and every
            // combat stat with the server's props, but leaves current hp, mp and anger as set
            // above.
            SetMachineProp(retData, e.enemy.heroProp);
            heroDataList.Add(retData);

        }


        // Groups enemies by team position, the same way the player side is grouped.
        foreach (var item in heroDataList)
        {
            if (item.heroTeamPos == HeroTeamPos.TEAM_MAIN || item.heroTeamPos == HeroTeamPos.TEAM_MEMBER_One)
            {
                datas1.heroDatas.Add(item);
            }
            else
            {
                datas2.heroDatas.Add(item);
            }
        }


        datas1.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
       {
           return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
       }
       );


        datas2.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
       {
           return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
       });

        // Returns only non-empty groups.
        if (datas1.heroDatas.Count > 0)
        {
            datas.Add(datas1);
        }
        if (datas2.heroDatas.Count > 0)
        {
            datas.Add(datas2);
        }

        return datas;


    }

    /// <summary>
    /// Copies a server HeroProp onto a hero's maximum values and combat stats; it sets no current
    /// hp, mp or anger, so callers set those themselves.
    /// </summary>
    private static void SetMachineProp(InputHeroData inputHero, CysaVel.PB.HeroProp prop)
    {

        // Maximum HP is built from both maxHp and hp of the props; how the two combine is left to
        // InputHeroAttribute.
        inputHero.maxhp = new InputHeroAttribute(prop.maxHp, prop.hp);
        inputHero.maxmp = prop.mp;
        // Maximum anger and the anger granted on death are fixed at 1000 and 250, the same
        // constants SetPlayerAtr uses.
        inputHero.maxanger = 1000;
        inputHero.attackPhy = new InputHeroAttribute((double)prop.phyAtk);
        inputHero.attackMagic = new InputHeroAttribute((double)prop.magAtk);
        inputHero.phyDef = new InputHeroAttribute((double)prop.phyDef);
        inputHero.magDef = new InputHeroAttribute((double)prop.magDef);
        inputHero.moveSpeed = prop.moveSpeed;
        inputHero.critRadio = prop.crit;
        inputHero.anicritRadio = prop.antiCritRate;
        inputHero.critFactor = prop.critDamage;
        inputHero.withStood = prop.withStood;
        inputHero.blockMitigate = prop.blockMitigate;
        inputHero.currentSubDamageRadio = prop.damageSubFactor;
        inputHero.currentAddDamageRadio = prop.damageAddFactor;
        inputHero.hitRadio = prop.accurate;
        inputHero.aniWithStood = prop.antiBlockRate;
        inputHero.dodgeRadio = prop.dodge;
        inputHero.deadReturnAnger = 250;
        inputHero.lifeRecover = prop.hpRestore;
        inputHero.angerRecover = prop.energyRestore;
        inputHero.malaRecover = prop.mpRestore;

        inputHero.addWomenDamage = prop.addWomenDamage;
        inputHero.subWomenDamage = prop.subWomenDamage;
        inputHero.addMenDamage = prop.addMenDamage;
        inputHero.subMenDamage = prop.subMenDamage;
        inputHero.addAttackerDamage = prop.addAttackerDamage;
        inputHero.subAttackerDamage = prop.subAttackerDamage;
        inputHero.addControlerDamage = prop.addControlerDamage;
        inputHero.subControlerDamage = prop.subControlerDamage;
        inputHero.addAssistDamage = prop.addAssistDamage;
        inputHero.subAssistDamage = prop.subAssistDamage;
        inputHero.addDefenseDamage = prop.addDefenseDamage;
        inputHero.subDefenseDamage = prop.subDefenseDamage;

    }



    /// <summary>
    /// Builds a single-hero record for a break-through copy monster; the guid, level, position,
    /// seed, buffs and remaining vitals come from the server message.
    /// </summary>
    public static InputPlayerData GetBreakMonsterData(CysaVel.PB.CopyMonster monster)
    {

        InputPlayerData retData = new InputPlayerData();
        retData.guid = monster.guid;
        retData.heroDatas = new List<InputHeroData>();

        // The template row is looked up by copyEnemyID; GetInputHeroData dereferences it, so an
        // unknown id fails there.
        var model = DictCopyEnemyManager.Instance.GetModel(monster.copyEnemyID);

        // The table template gives camp, attributes, skills and equipment; the server fields below
        // override level and vitals.
        InputHeroData hero = GetInputHeroData(model);
        hero.randomSeed = monster.seed;

        retData.heroDatas.Add(hero);

        // Every monster built here runs PVP AI, whatever the table template implies.
        hero.aiClass = AIClass.PVP;
        hero.level = monster.level;
        hero.positionX = monster.pos.posX;
        hero.positionY = monster.pos.posY;
        hero.positionZ = monster.pos.posZ;
        hero.EulerY = monster.pos.eulerY;
        hero.randomSeed = monster.seed;
        hero.copyEnemyId = monster.copyEnemyID;
        // Server-side buffs are attached so that the engine starts the monster with them active.
        DataUtil.SetRemoteBuffData(hero, monster.heroBuffs);

        // Remaining HP of zero or below marks the monster dead on spawn.
        hero.defaultDead = monster.spareHP <= 0 ? true : false;
        hero.anger = monster.spareAnger;
        hero.hp = monster.spareHP;
        hero.mp = monster.spareMp;

        return retData;
    }

    /// <summary>
    /// Builds one InputPlayerData per hero for a champions-match playback; positions and record
    /// guids come from the server rather than from spawn tables.
    /// </summary>
    public static List<InputPlayerData> GetChampionsInputPlayerData(CysaVel.PB.ChampionsPlaybackPlayerInfo data, RandomUtil random, bool isAttact)
    {
        List<InputPlayerData> list = new List<InputPlayerData>();
        // Unlike the arena builder, each hero becomes its own player record with a one-element
        // hero list.
        foreach (var item in data.heroInfos)
        {
            InputPlayerData datas = new InputPlayerData();
            // The record takes the guid the server assigned to this hero.
            datas.guid = item.guid;
            DataUtil.GetPlayerDetailData(data.instPlayers, datas);
            List<InputHeroData> heroDataList = new List<InputHeroData>();
            InputHeroData inputHero = new InputHeroData();
            heroDataList.Add(inputHero);
            inputHero.heroTeamPos = (HeroTeamPos)item.heroInfo.roleType;
            inputHero.positionX = item.pos.posX;
            inputHero.positionZ = item.pos.posZ;
            inputHero.positionY = item.pos.posY;
            inputHero.EulerY = item.pos.eulerY;
            inputHero.objType = ObjType.PLAYER;
            // The server's remaining HP is also stored as championsServerMaxHp for the engine to
            // read.
            inputHero.championsServerMaxHp = item.heroInfo.spareHP;
            inputHero.randomSeed = (long)(random.value * uint.MaxValue);
            // Uses the playback detail path, which skips a null ride and empty zhen-yan lists and
            // never sets chongxue or talisman data.
            DataUtil.GetChampionsPlaybackHeroDetailData(data.instRideInfo, data.zhenYanItems, inputHero, item.heroInfo);
            // On the attacking side, parity picks MAIN or TEAM_MEMBER AI as in break-through;
            // defenders get PVP AI. The camps are THE_LONE_RANGER and LIANG.
            if (isAttact)
            {
                if (item.heroInfo.roleType % 2 == 0)
                {
                    inputHero.aiClass = Battle.Engine.AIClass.MAIN;
                }
                else
                {
                    inputHero.aiClass = Battle.Engine.AIClass.TEAM_MEMBER;
                }
                inputHero.logicCampType = CampType.THE_LONE_RANGER;
            }
            else
            {
                inputHero.aiClass = AIClass.PVP;
                inputHero.logicCampType = CampType.LIANG;
            }
            // Copies the single-hero list into heroDatas; the sort and the count check below
            // therefore always see exactly one entry.
            datas.heroDatas = new List<InputHeroData>();
            foreach (var item2 in heroDataList)
            {
                datas.heroDatas.Add(item2);
            }
            datas.heroDatas.Sort((InputHeroData h1, InputHeroData h2) =>
            {
                return UITools.SortFromSmallToBig((int)h1.heroTeamPos, (int)h2.heroTeamPos);
            }
            );
            if (datas.heroDatas.Count > 0)
            {
                list.Add(datas);
            }
        }
        return list;
    }


    /// <summary>
    /// 把服务器_sever 的数据 写到 _client 这个字段里，让引擎处理
    /// </summary>
    /// <param name="inputHero"></param>
    /// <param name="buffDatas"></param>
    public static void SetRemoteBuffData(InputHeroData inputHero, List<CysaVel.PB.HeroBuff> buffDatas)
    {
        // Converts server buffs into engine buff inputs on the hero, replacing any earlier list; a
        // null buffDatas throws at the foreach.
        inputHero.remoteBuffDatas = new List<InputBuffData>();
        foreach (var remoteBuff in buffDatas)
        {
            InputBuffData buffData = new InputBuffData();
            buffData.buffID = remoteBuff.buffId;
            // The engine duration field takes the server's endTime directly, with no conversion.
            buffData.duration = remoteBuff.endTime;
            buffData.level = 1;//写死1，服务器那边不会存，服务器销毁符合条件的buff，buff的等级没有什么实际意义。给谁释放，等级应该为谁的等级。
            buffData.guid = remoteBuff.guid;
            inputHero.remoteBuffDatas.Add(buffData);
        }
    }





    /// <summary>
    /// 设置英雄拥有的标准技能
    /// </summary>
    /// <param name="inputHero"></param>
    private static void SetHeroSkill(InputHeroData inputHero, int correctLev = -1)
    {
        // Fills skill slots and skill data from the hero-skill table for inputHero.heroId;
        // SetMonsterSkill calls it when no explicit monster skill list exists.
        inputHero.skillPos = new Dictionary<int, int>();
        // heroDictSkills holds the full table list, including rows that are skipped below as
        // duplicates.
        inputHero.heroDictSkills = DictDataManager.Instance.dictHeroSkill.GetList_heroId(inputHero.heroId);




        inputHero.concludeSkillData = new Dictionary<int, InputSkillData>();
        //普攻1被动2大招3设定
        //pos1 pos2 pos3 ...
        int step = 1;
        // Walks the rows in table order; for each concludeSkillId, only the first row encountered
        // is kept.
        foreach (var dictSkill in inputHero.heroDictSkills)
        {
            //一系列技能会包含很多能力id，只要添加最终能力(concludeSkillId)，避免多添加
            if (inputHero.concludeSkillData.ContainsKey(dictSkill.concludeSkillId))
            {
                continue;
            }
            InputSkillData data = new InputSkillData();
            data.skillId = dictSkill.id;
            // A correctLev of -1 means the hero's own level is used; for example, correctLev 5
            // forces every skill to level 5.
            data.skillLev = correctLev != -1 ? correctLev : inputHero.level;//没等级就从英雄等级取
            data.castRadio = 1f;
            data.weight = dictSkill.weight;
            inputHero.concludeSkillData[dictSkill.concludeSkillId] = data;
            // Slot 0 holds the terminate skill; if several rows have that kind, the last one
            // processed wins.
            if (dictSkill.kind == (int)SkillKindEnum.TerminateSkill)
            {
                inputHero.skillPos[0] = dictSkill.id;
            }
            else if (dictSkill.kind == (int)SkillKindEnum.ActiveSkill && (dictSkill.concludeSkillId == dictSkill.id))
            {
                // Active skills that are their own conclude skill fill slots 1, 2, 3 in table
                // order; for example, two such rows land in slots 1 and 2.
                inputHero.skillPos[step++] = dictSkill.id;
            }
        }
    }


    /// <summary>
    /// 设置坐骑的技能，普通技能和坐骑皮肤技能
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="ride"></param>
    private static void SetRideSkillData(InputHeroData hero, Ride ride)
    {
        // Rebuilds the hero's ride skill map from the ride-quality table and the ride's current
        // costume; GetSkill and Skill.GetModel results are dereferenced without checks.
        hero.rideSkillData = new Dictionary<int, InputRideSkillData>();

        // Each quality row with a non-zero skillId gives one entry, keyed by the quality row id;
        // rows with skillId 0 are skipped.
        foreach (var item in DictDataManager.Instance.dictRideQuality.Dict.Values)
        {
            if (item.skillId == 0)
            {
                continue;
            }

            InputRideSkillData skillData = new InputRideSkillData();
            skillData.dictId = item.id;
            skillData.isNorSkill = true;
            // The ride supplies level and unlock state for the quality row's skill.
            RideSkill rSkill = ride.GetSkill(item.skillId);

            skillData.skill.skillId = rSkill.Id;
            skillData.skill.skillLev = rSkill.Level;
            // The cast rate comes from the quality row and the weight comes from the skill's
            // model.
            skillData.skill.castRadio = item.skillRate;
            skillData.skill.weight = Skill.GetModel(rSkill.Id).weight;
            skillData.skill.lastCastUTCTime = 0L;
            skillData.skill.isUnLock = rSkill.IsUnlock;

            hero.rideSkillData[item.id] = skillData;
        }

        // A CustumeId of 0 means there is no costume, so only the quality-row skills are added.
        if (ride.CustumeId != 0)
        {
            RideCustume custume = ride.CurRideCustume;
            // The dictionary indexer throws KeyNotFoundException if the costume id has no row.
            DictRideCostume.Model mode = DictDataManager.Instance.dictRideCostume.Dict[custume.Id];

            foreach (var item in custume.Skills)
            {
                InputRideSkillData skillData = new InputRideSkillData();
                skillData.dictId = item.Id;
                skillData.isNorSkill = false;
                skillData.skill.skillId = item.Id;
                skillData.skill.skillLev = item.Level;
                skillData.skill.castRadio = mode.skillRate;
                skillData.skill.weight = Skill.GetModel(item.Id).weight;
                skillData.skill.lastCastUTCTime = 0L;
                skillData.skill.isUnLock = item.IsUnlock;

                // Costume skills are keyed by their skill id in the same map, so a skill id equal
                // to a quality row id replaces that quality entry.
                hero.rideSkillData[item.Id] = skillData;
            }
        }
    }

    /// <summary>
    /// 这个里面都是玩家的数据
    /// </summary>
    /// <param name="instPlayers"></param>
    /// <param name="player"></param>
    private static void GetPlayerDetailData(CysaVel.PB.InstPlayer instPlayers, InputPlayerData player)
    {
        // Copies the player-level identity and display fields from the server player onto an
        // engine player record.
        player.playerId = instPlayers.playerId;

        // sceneMonsterId and sceneNpcId of -1 mark the record as a player rather than a scene
        // monster or NPC.
        player.sceneMonsterId = -1;
        player.sceneNpcId = -1;
        player.vip = instPlayers.vip;
        player.level = instPlayers.level;
        player.playerName = instPlayers.nickName;
        player.titleId = instPlayers.titleId;
        player.isShowTitle = instPlayers.showTitle;
        player.officeId = instPlayers.officeId;
        player.unionName = instPlayers.unionName;//公会名称
        player.unionPost = instPlayers.post;//在公会职务
        // The raw playerType is converted through User.ToPlayerTypeEnum.
        player.playerType = User.ToPlayerTypeEnum(instPlayers.playerType);
        // The player's country value is cast straight to CampType.
        player.playerCampType = (CampType)instPlayers.country;
        player.chengHaoName = instPlayers.chengHaoName;
        player.chengHaoLevel = instPlayers.chengHaoLevel;
        player.chengHaoPic = instPlayers.chengHaoPic;
        player.chengHaoIcon = instPlayers.chengHaoIcon;
    }


    /// <summary>
    /// 这个里面都是玩家的数据
    /// </summary>
    /// <param name="rideInfo"></param>
    /// <param name="zhenYans"></param>
    /// <param name="hero"></param>
    /// <param name="herodata"></param>
    private static void GetChampionsPlaybackHeroDetailData(CysaVel.PB.InstRideInfo rideInfo, List<CysaVel.PB.ZhenYanItem> zhenYans, InputHeroData hero, CysaVel.PB.HeroInfo herodata)
    {
        // Fills a playback hero; compared with GetHeroDetailData it guards a null ride and an
        // empty zhen-yan list, and it sets no chongxue or talisman data.
        hero.heroId = herodata.instPlayerHeros.heroId;
        hero.level = herodata.instPlayerHeros.heroLevel;
        hero.heroTeamPos = (HeroTeamPos)herodata.roleType;

        // With ride info present, the ride is set up as not mounted (id 0); without it, no ride
        // data is written.
        if (rideInfo != null)
        {
            SetPlayerRide(hero, 0, rideInfo);
        }

        // Passing false keeps the server's remaining HP as is and takes maximum HP from the props'
        // hp value.
        SetPlayerAtr(hero, herodata.heroProps, herodata.spareHP, herodata.spareMP, herodata.spareAnger, false);

        SetPlayerSkill(hero, herodata);

        // Zhen-yan skills are added only when the list is non-null and non-empty.
        if (zhenYans != null && zhenYans.Count > 0)
            SetPlayerZhenYanSkill(hero, zhenYans);

        SetPlayerEquipData(hero, herodata.instHeroEquips);
        SetOtherXinjueSkill(hero, herodata.xinJueInfos);

    }

    /// <summary>
    /// 这个里面都是玩家的数据
    /// </summary>
    /// <param name="d"></param>
    /// <param name="hero"></param>
    /// <param name="herodata"></param>
    private static void GetHeroDetailData(CysaVel.PB.PlayerFightingObj d, InputHeroData hero, CysaVel.PB.HeroInfo herodata)
    {
        // Full detail fill used for PVP and for the local scene player; the calls are independent
        // setters, each writing its own group of fields.
        hero.heroId = herodata.instPlayerHeros.heroId;
        hero.level = herodata.instPlayerHeros.heroLevel;
        hero.heroTeamPos = (HeroTeamPos)herodata.roleType;
        // The rideHorseId from the fighting object decides whether the hero is mounted; ride
        // skills are always rebuilt.
        SetPlayerRide(hero, d.rideHorseId, d.instRideInfo);
        // Passing true rescales the server HP onto the client's computed maximum HP.
        SetPlayerAtr(hero, herodata.heroProps, herodata.spareHP, herodata.spareMP, herodata.spareAnger, true);
        SetPlayerSkill(hero, herodata);
        // Unlike the playback path, this has no null check; SetPlayerZhenYanSkill throws if
        // zhenYanItems is null.
        SetPlayerZhenYanSkill(hero, d.zhenYanItems);
        // A null acupoint list leaves chongxueSkillData untouched, because SetPlayerChongxueData
        // returns early.
        SetPlayerChongxueData(hero, herodata.instXueInfos);
        SetPlayerEquipData(hero, herodata.instHeroEquips);
        SetOtherXinjueSkill(hero, herodata.xinJueInfos);
        // Talisman visuals come from the player record rather than the hero; a null image info
        // leaves them unset.
        SetPlayerTalismanData(hero, d.instPlayers.talismanImageInfo);

    }

    /// <summary>
    /// 这个是用来给其他玩的数据，
    /// </summary>
    /// <param name="d"></param>
    /// <param name="inputHero"></param>
    /// <param name="herodata"></param>
    private static void GetHeroSimpleData(CysaVel.PB.PlayerFightingObj d, InputHeroData inputHero, CysaVel.PB.HeroInfo herodata)
    {
        // Lighter fill for other players in the scene: attributes, equipment and ride visuals
        // only, with no skill data.
        inputHero.heroId = herodata.instPlayerHeros.heroId;
        inputHero.level = herodata.instPlayerHeros.heroLevel;
        inputHero.heroTeamPos = (HeroTeamPos)herodata.roleType;

        // Ride skills are cleared; only the visual ride wrapper below is kept.
        inputHero.rideSkillData = null;
        // A rideHorseId of 0 means the hero is not mounted.
        inputHero.simpleRideData = new InputSimpleRideData(d.instRideInfo, d.rideHorseId == 0 ? false : true);
        SetPlayerAtr(inputHero, herodata.heroProps, herodata.spareHP, herodata.spareMP, herodata.spareAnger, false);

        // Skill tables are set to null rather than to empty collections, so engine code reading
        // them for these heroes must handle null.
        inputHero.heroDictSkills = null;
        inputHero.concludeSkillData = null;

        SetPlayerEquipData(inputHero, herodata.instHeroEquips);
    }






    /// <summary>
    /// Rebuilds a Ride from the server info, uses it for ride skills, then wraps the same info for
    /// visuals; a rideId of 0 means not mounted.
    /// </summary>
    private static void SetPlayerRide(InputHeroData data, int rideId, CysaVel.PB.InstRideInfo instRideInfo)
    {
        Ride ride = new Ride();
        ride.InitData(instRideInfo);

        // Must follow InitData, because SetRideSkillData reads skills and the costume from the
        // initialised ride.
        SetRideSkillData(data, ride);
        //坐骑模型对象先包在这个里
        data.simpleRideData = new InputSimpleRideData(instRideInfo, rideId == 0 ? false : true);
    }

    /// <summary>
    /// Sets vitals and every combat stat from server props; isClientCastHp chooses between
    /// rescaling HP onto the client's own maximum HP and taking the server HP as is.
    /// </summary>
    private static void SetPlayerAtr(InputHeroData data, CysaVel.PB.HeroProp heroProps, float hp, float mp, float anger, bool isClientCastHp)
    {
        // Rescales HP by keeping the server's HP-to-max ratio.
        if (isClientCastHp)
        {
            //不是冲穴服(其他玩家)待机状态武器影响最大生命值的
            data.maxhp = new InputHeroAttribute(heroProps.maxHp, heroProps.hp);

            // Total maximum HP is base times (1 + percent), plus extra, plus ride extra; for
            // example, base 1000, percent 0.1, extra 50 and ride extra 0 give 1150.
            var sumHp = data.maxhp.BaseValue * (1 + data.maxhp.PercentValue) + data.maxhp.ExtraValue + data.maxhp.RideExtraValue;
            // The ratio uses the props' hp as the denominator; remaining HP 500 against props hp
            // 1000 gives 0.5, so current HP becomes 575. A zero props hp makes the ratio
            // non-finite.
            var percent = hp / heroProps.hp;
            var curHp = sumHp * percent;
            data.hp = curHp;
        }
        else
        {
            //冲穴服(战斗角色)的生命值是服务器计算下发，冲穴服计算的最大生命值只针对待机状态做计算，战斗中服务器buff会增减最大生命值
            data.hp = hp;
            // Maximum HP is built from the props' hp alone, while current HP stays the server
            // value.
            data.maxhp = new InputHeroAttribute(heroProps.hp);

        }
        // Current MP and anger come from the spare arguments; only maximum MP comes from the
        // props.
        data.mp = mp;
        data.maxmp = heroProps.mp;
        data.anger = anger;
        // Maximum anger is the fixed value 1000 for every player hero built here.
        data.maxanger = 1000;

        data.attackPhy = new InputHeroAttribute((double)heroProps.phyAtk);                      //物理攻击
        data.attackMagic = new InputHeroAttribute((double)heroProps.magAtk);                    //魔法攻击
        data.phyDef = new InputHeroAttribute((double)heroProps.phyDef);                         //外防
        data.magDef = new InputHeroAttribute((double)heroProps.magDef);                         //内防
        data.moveSpeed = heroProps.moveSpeed;                                                   //移速
        data.critRadio = heroProps.crit;                                                        //暴击率
        data.anicritRadio = heroProps.antiCritRate;                                             //暴抗率
        data.critFactor = heroProps.critDamage;                                                 //暴伤加成
        data.withStood = heroProps.withStood;                                                   //格挡率
        data.blockMitigate = heroProps.blockMitigate;                                           //格挡伤害减免
        data.currentSubDamageRadio = heroProps.damageSubFactor;                                 //伤害减免
        data.currentAddDamageRadio = heroProps.damageAddFactor;                                 //伤害增加
        data.hitRadio = heroProps.accurate;                                                     //命中率
        data.aniWithStood = heroProps.antiBlockRate;                                            //抗格挡率
        data.dodgeRadio = heroProps.dodge;                                                      //闪避率
        // Anger granted on death is the fixed value 250, not taken from props.
        data.deadReturnAnger = 250;
        data.lifeRecover = heroProps.hpRestore;                                                 //生命恢复
        data.angerRecover = heroProps.energyRestore;                                            //怒气恢复
        data.malaRecover = heroProps.mpRestore;                                                 //内力恢复

        data.addWomenDamage = heroProps.addWomenDamage;                                         //女性增加伤害
        data.subWomenDamage = heroProps.subWomenDamage;                                         //女性减少伤
        data.addMenDamage = heroProps.addMenDamage;                                             //男性增加伤害
        data.subMenDamage = heroProps.subMenDamage;                                             //男性减少伤
        data.addAttackerDamage = heroProps.addAttackerDamage;                                   //攻击型增加伤害
        data.subAttackerDamage = heroProps.subAttackerDamage;                                   //攻击型减少伤
        data.addControlerDamage = heroProps.addControlerDamage;                                 //控制型增加伤害
        data.subControlerDamage = heroProps.subControlerDamage;                                 //控制型减少伤
        data.addAssistDamage = heroProps.addAssistDamage;                                       //辅助型增加伤害
        data.subAssistDamage = heroProps.subAssistDamage;                                       //辅助型减少伤
        data.addDefenseDamage = heroProps.addDefenseDamage;                                     //防守型增加伤害
        data.subDefenseDamage = heroProps.subDefenseDamage;                                     //防守型减少伤
    }

    /// <summary>
    ///设置英雄身上带的技能
    /// </summary>
    /// <param name="data"></param>
    /// <param name="hero"></param>
    private static void SetPlayerSkill(InputHeroData data, CysaVel.PB.HeroInfo hero)
    {
        // Builds the hero's skill table data from the server's owned skills, last-cast times and
        // slot layout.
        data.heroDictSkills = DictDataManager.Instance.dictHeroSkill.GetList_heroId(hero.instPlayerHeros.heroId);
        data.concludeSkillData = new Dictionary<int, InputSkillData>();
        // Unknown skill ids are skipped; for a repeated concludeSkillId, the first skill in server
        // order wins.
        foreach (var s in hero.instHeroSkills)
        {
            DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(s.skillId);
            if (model == null) continue;
            if (data.concludeSkillData.ContainsKey(model.concludeSkillId))
            {
                continue;
            }
            InputSkillData skillData = new InputSkillData();
            skillData.skillId = s.skillId;
            skillData.skillLev = s.skillLevel;
            skillData.castRadio = 1f;
            skillData.weight = model.weight;
            data.concludeSkillData[model.concludeSkillId] = skillData;
        }
        // Last-cast times apply only to skills collected above; cast records for any other
        // conclude id are dropped.
        foreach (var s in hero.scenePlayerSkillInfoList)
        {
            DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(s.skillId);
            if (model == null) continue;
            // The lookup goes through the cast record's own concludeSkillId, so any skill in the
            // same chain updates the stored entry.
            if (!data.concludeSkillData.ContainsKey(model.concludeSkillId))
            {
                continue;
            }
            var temp = data.concludeSkillData[model.concludeSkillId];
            temp.lastCastUTCTime = s.releaseTime;
        }

        // Slots are rebuilt from scratch each call, so earlier slot data on the hero is discarded.
        data.skillPos = new Dictionary<int, int>();
        foreach (var sp in hero.instHerosSkillPos)
        {
            // Only slot entries that belong to this hero are kept.
            if (sp.heroId == data.heroId)
            {
                // Dictionary.Add throws ArgumentException if two entries share the same slot index
                // for this hero.
                data.skillPos.Add(sp.index, sp.skillId);
            }
        }



    }


    /// <summary>
    /// Adds one skill at level 1 to every hero of a player unless the hero already has an entry for
    /// that conclude id; it needs concludeSkillData to be non-null on each hero.
    /// </summary>
    private static void SetCountrySkillInfo(int skillid, InputPlayerData player)
    {
        foreach (var item in player.heroDatas)
        {

            // The model lookup depends only on skillid, so each hero gets the same result.
            DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(skillid);
            if (model != null)
            {

                // An existing entry for the same conclude id is kept, so this never overrides a
                // skill the hero already has.
                if (item.concludeSkillData.ContainsKey(model.concludeSkillId))
                {
                    continue;
                }
                InputSkillData skillData = new InputSkillData();
                skillData.skillId = skillid;
                skillData.skillLev = 1;
                skillData.castRadio = 1f;
                skillData.weight = model.weight;
                item.concludeSkillData[model.concludeSkillId] = skillData;
            }
        }



    }


    /// <summary>
    /// Builds zhen-yan skills for every table formation that matches the hero's career and the
    /// current battle type; owned ones are unlocked at their server level, and the rest are locked
    /// at level 1.
    /// </summary>
    private static void SetPlayerZhenYanSkill(InputHeroData hero, List<CysaVel.PB.ZhenYanItem> items)
    {
        Dictionary<int, int> pbDatas = new Dictionary<int, int>();
        hero.zhenfaSkillData = new Dictionary<int, InputZhenYanSkillData>();

        // If the server sends the same formation twice, the last level wins.
        foreach (var item in items)
        {
            pbDatas[item.zhenYanId] = item.zhenYanLevel;
        }

        var mode = DictDataManager.Instance.dictZhenYan.Dict;
        // The hero's career id comes from its hero model; a missing model throws at the Contains
        // check.
        var heromode = Hero.GetModel(hero.heroId);

        foreach (var series in mode.Values)
        {

            // Formations that do not list this career are skipped entirely, not added as locked.
            if (series.heroCareers.Contains(heromode.careerId))
            {
                // Ownership is decided by whether the server sent this formation id.
                if (pbDatas.ContainsKey(series.id))
                {
                    // The formation must target the current battle type or All; otherwise nothing
                    // is added even when it is owned.
                    if (series.effectBattleType == (int)SceneManager.Instance.battleType || series.effectBattleType == (int)DictBattleTypeEnum.All)
                    {
                        InputZhenYanSkillData data = new InputZhenYanSkillData();
                        data.dictId = series.id;
                        data.skill.skillId = series.skillId;
                        data.skill.skillLev = pbDatas[series.id];
                        data.skill.castRadio = series.skillRate;
                        data.skill.weight = Skill.GetModel(series.skillId).weight;
                        data.skill.lastCastUTCTime = 0L;
                        data.skill.isUnLock = true;

                        hero.zhenfaSkillData[series.id] = data;
                    }
                }
                else
                {
                    // Not owned: still added so that the engine knows the skill, but as level 1
                    // and locked.
                    if (series.effectBattleType == (int)SceneManager.Instance.battleType || series.effectBattleType == (int)DictBattleTypeEnum.All)
                    {
                        InputZhenYanSkillData data = new InputZhenYanSkillData();
                        data.dictId = series.id;
                        data.skill.skillId = series.skillId;
                        data.skill.skillLev = 1;
                        data.skill.castRadio = series.skillRate;
                        data.skill.weight = Skill.GetModel(series.skillId).weight;
                        data.skill.lastCastUTCTime = 0L;
                        data.skill.isUnLock = false;

                        hero.zhenfaSkillData[series.id] = data;
                    }
                }

            }
        }




    }

    /// <summary>
    /// Builds acupoint skills for this hero from the table, unlocking those in the server list; a
    /// null list returns early and leaves existing data untouched.
    /// </summary>
    private static void SetPlayerChongxueData(InputHeroData hero, List<CysaVel.PB.InstXueInfo> items)
    {
        if (items == null) return;
        Dictionary<int, CysaVel.PB.InstXueInfo> pbDatas = new Dictionary<int, CysaVel.PB.InstXueInfo>();
        hero.chongxueSkillData = new Dictionary<int, InputChongxueSkillData>();

        foreach (var item in items)
        {
            // Keys combine acupoint and hero as xueId + heroId * 100; for example, xueId 5 on hero
            // 12 gives 1205, which only stays unique while xueId is below 100.
            pbDatas[item.xueId + item.heroId * 100] = item;
        }
        List<DictChongXueEffect.Model> dictDatas = new List<DictChongXueEffect.Model>();


        // Each acupoint series id is combined with this hero's id to find the effect row; the
        // indexer throws if the table lacks that combination.
        foreach (var series in DictDataManager.Instance.dictChongXue.Dict.Values)
        {
            var model = DictDataManager.Instance.dictChongXueEffect.Dict[series.id + hero.heroId * 100];
            dictDatas.Add(model);

        }
        foreach (var i in dictDatas)
        {
            // Effect rows present in the server list are unlocked at the server-reported level.
            if (pbDatas.ContainsKey(i.id))
            {
                // Owned effects apply for the exact battle type or All; Arena effects also apply
                // in QieCuo battles, and KuafuTianti effects in KuafuTianti.
                if (i.effectBattleType == (int)SceneManager.Instance.battleType || i.effectBattleType == (int)DictBattleTypeEnum.All || (i.effectBattleType == (int)DictBattleTypeEnum.Arena && SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo) || (i.effectBattleType == (int)DictBattleTypeEnum.KuafuTianti && SceneManager.Instance.battleType == DictBattleTypeEnum.KuafuTianti))
                {
                    InputChongxueSkillData data = new InputChongxueSkillData();

                    data.skill.skillId = i.skillId;
                    data.skill.skillLev = pbDatas[i.id].level;
                    data.skill.castRadio = i.skillRate;
                    data.skill.weight = Skill.GetModel(i.skillId).weight;
                    data.skill.lastCastUTCTime = 0L;
                    data.skill.isUnLock = true;

                    hero.chongxueSkillData[i.id] = data;
                }
            }
            else
            {

                // Unowned effects use the narrower filter (exact type or All) and are added locked
                // at level 1.
                if (i.effectBattleType == (int)SceneManager.Instance.battleType || i.effectBattleType == (int)DictBattleTypeEnum.All)
                {
                    InputChongxueSkillData data = new InputChongxueSkillData();
                    data.skill.skillId = i.skillId;
                    data.skill.skillLev = 1;
                    data.skill.castRadio = i.skillRate;
                    data.skill.weight = Skill.GetModel(i.skillId).weight;
                    data.skill.lastCastUTCTime = 0L;
                    data.skill.isUnLock = false;

                    hero.chongxueSkillData[i.id] = data;
                }

            }

        }






    }

    /// <summary>
    /// Replaces the hero's equipment list with one entry per server equip, in server order.
    /// </summary>
    private static void SetPlayerEquipData(InputHeroData hero, List<CysaVel.PB.InstHeroEquip> instHeroEquips)
    {
        hero.equipDatas = new List<InputEquipData>();
        InputEquipData data = null;
        for (int i = 0; i < instHeroEquips.Count; i++)
        {
            data = new InputEquipData();
            data.equipId = instHeroEquips[i].equipId;
            hero.equipDatas.Add(data);
        }
    }

    /// <summary>
    /// Copies talisman skin, score skin and scale; a null item leaves them as they were.
    /// </summary>
    private static void SetPlayerTalismanData(InputHeroData hero, CysaVel.PB.TalismanImageInfo item)
    {
        if (item == null) return;
        hero.talismanSkinId = item.skinId;
        hero.talismanScoreSkinId = item.scoreSkinId;
        hero.talismanScale = item.talismanScale;

    }

    /// <summary>
    /// Same as SetPlayerEquipData but takes bare equip ids, as other-player scene messages carry
    /// them.
    /// </summary>
    private static void SetOtherPlayerEquipData(InputHeroData hero, List<int> equipIds)
    {
        hero.equipDatas = new List<InputEquipData>();
        InputEquipData data = null;
        for (int i = 0; i < equipIds.Count; i++)
        {
            data = new InputEquipData();
            data.equipId = equipIds[i];
            hero.equipDatas.Add(data);
        }
    }

    /// <summary>
    /// 其他战斗单位
    /// </summary>
    /// <returns></returns>
    public static InputHeroData GetInputHeroData(DictCopyEnemyManager.Model dictData)
    {
        // Builds a monster hero from a copy-enemy row: camp, id, spawn id, table attributes,
        // skills and equipment. Level is 1, and callers overwrite position, seed and vitals.
        InputHeroData retData = new InputHeroData();
        DictHero.Model heroModel = DictDataManager.Instance.dictHero.GetModel(dictData.heroid);

        // friend_type 0 maps to LIANG, 1 to THE_LONE_RANGER, and 2 or any other value to PEACE.
        if (dictData.friend_type == 0)
        {
            retData.logicCampType = CampType.LIANG;
        }
        else if (dictData.friend_type == 1)
        {
            retData.logicCampType = CampType.THE_LONE_RANGER;
        }
        else if (dictData.friend_type == 2)
        {
            retData.logicCampType = CampType.PEACE;
        }
        else
        {
            retData.logicCampType = CampType.PEACE;
        }

        retData.objType = ObjType.MONSTER;
        retData.heroId = heroModel.id;
        retData.level = 1;
        retData.bornID = dictData.born_id;
        retData.copyEnemyId = dictData.id;

        // A commonMonsterID of 0 skips attributes entirely, leaving the hero's stats at their
        // defaults.
        if (dictData.commonMonsterID != 0)
        {
            DictCommonAttributeManager.Model model = DictCommonAttributeManager.Instance.GetModel(dictData.commonMonsterID);
            // If the regular attribute lookup returns null, the in-memory table is tried; a miss
            // there too fails inside SetMonsterAttribute.
            if (model == null)
                model = DictCommonAttributeManager.Instance.GetMemeryModel(dictData.commonMonsterID);
            SetMonsterAttribute(retData, model);
        }
        // An empty commonMonsterSkillID list falls back to the hero-table skills for the row's
        // hero.
        SetMonsterSkill(retData, dictData.commonMonsterSkillID);
        SetMonsterEquip(retData, dictData.partUnitIDs);

        return retData;
    }

    /// <summary>
    /// Builds a summon owned by an engine player; the summon inherits the summoner's seed, camp and
    /// level and is placed at the origin for the caller to move.
    /// </summary>
    public static InputPlayerData GetInputHeroData(DictHeroSkillReleaseSummon.Model summonData, Battle.Engine.EnginePlayer player, Battle.Engine.EngineHero hero)
    {
        // Both lookups use dictionary indexers, so a missing attribute or hero id throws
        // KeyNotFoundException.
        DictCommonAttributeManager.Model mode = DictCommonAttributeManager.Instance.MemeryDict[summonData.commonMonsterID];
        DictHero.Model heroMod = DictDataManager.Instance.dictHero.Dict[summonData.heroID];

        InputPlayerData player_data = new InputPlayerData();
        player_data.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
        player_data.sceneMonsterId = -1;
        player_data.playerId = -1;
        player_data.sceneNpcId = -1;
        player_data.level = player.level;
        player_data.playerName = "Sum_" + summonData.heroSRSummonID;
        player_data.belongGuid = player.objGuid;
        player_data.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        player_data.heroDatas.Add(data);
        data.aiClass = AIClass.SUMMON;
        data.objType = ObjType.MONSTER;
        data.aiFunIds = summonData.ai_fun_ids;
        // Sharing the summoner's seed and camp keeps the summon on its owner's side, with matching
        // random behaviour.
        data.randomSeed = hero.randomSeed;
        data.logicCampType = hero.logicCampType;

        data.heroId = summonData.heroID;
        data.level = hero.level;
        // The position is zeroed here; the record carries no spawn location of its own.
        data.positionX = 0.0;
        data.positionZ = 0.0;
        data.positionY = 0.0;
        data.EulerY = 0.0;

        data.summonEnemyID = summonData.heroSRSummonID;

        SetMonsterAttribute(data, mode);
        // Skills are forced to the summoner's level, or come from the hero table if the summon
        // lists no common skills.
        SetMonsterSkill(data, summonData.commonMonsterSkillID, hero.level);
        return player_data;
    }

    /// <summary>
    /// Builds the local player's own hero from the client managers rather than from server
    /// messages; HeroManager must already hold heroId.
    /// </summary>
    public static InputHeroData GetInputHeroData(int heroId, long randomSeed)
    {
        InputHeroData retData = new InputHeroData();
        Hero hero = HeroManager.Instance.GetHero(heroId);
        retData.heroId = hero.Id;
        retData.randomSeed = randomSeed;
        retData.level = hero.Level;
        retData.bornID = hero.Model.born_id;
        retData.logicCampType = CampType.THE_LONE_RANGER;
        retData.objType = ObjType.PLAYER;
        // Attributes come first; the setters after it each fill an independent skill, ride or
        // equipment group.
        SetLocalHeroAttribute(retData, hero);
        SetLocalHeroRide(retData);
        SetLocalHeroSkill(retData, hero);
        SetLocalChongXueSkillData(retData);
        SetLocalZhenYanSkillData(retData);
        SetLocalHeroEquip(retData);
        SetLocalXinJueSkill(retData);
        SetLocalTalismanSkillData(retData, hero.Model.talismanScale);
        return retData;
    }

    private static void SetLocalHeroAttribute(InputHeroData inputHero, Hero hero)
    {
        // Recomputes summed attributes before they are read, so the values reflect the current
        // equipment and buffs.
        hero.UpdateSumAttribute(false);
        inputHero.hp = hero.GetSumAttribute(AttributeEnum.Hp).Value;
        inputHero.maxhp = new InputHeroAttribute(((MainAttribute)hero.GetSumAttribute(AttributeEnum.Hp)).Detail);
        inputHero.mp = hero.GetSumAttribute(AttributeEnum.Mp).Value;
        // Maximum MP is set equal to the current MP sum, so the hero starts at full MP.
        inputHero.maxmp = hero.GetSumAttribute(AttributeEnum.Mp).Value;
        // The local hero always enters with zero anger.
        inputHero.anger = 0;
        inputHero.maxanger = 1000;
        inputHero.attackPhy = new InputHeroAttribute(((MainAttribute)hero.GetSumAttribute(AttributeEnum.PhysicsAttack)).Detail);
        inputHero.attackMagic = new InputHeroAttribute(((MainAttribute)hero.GetSumAttribute(AttributeEnum.MagicAttack)).Detail);
        inputHero.phyDef = new InputHeroAttribute(((MainAttribute)hero.GetSumAttribute(AttributeEnum.PhysicsDefence)).Detail);
        inputHero.magDef = new InputHeroAttribute(((MainAttribute)hero.GetSumAttribute(AttributeEnum.MagicDefence)).Detail);
        inputHero.critRadio = hero.GetSumAttribute(AttributeEnum.CriteRate).Value;
        inputHero.anicritRadio = hero.GetSumAttribute(AttributeEnum.AntiCriteRate).Value;
        inputHero.critFactor = hero.GetSumAttribute(AttributeEnum.CriteDamage).Value;

        inputHero.withStood = hero.GetSumAttribute(AttributeEnum.BlockRate).Value;
        inputHero.blockMitigate = hero.GetSumAttribute(AttributeEnum.BlockMitigate).Value;
        inputHero.currentSubDamageRadio = hero.GetSumAttribute(AttributeEnum.Mitigate).Value;
        inputHero.currentAddDamageRadio = hero.GetSumAttribute(AttributeEnum.DamageRate).Value;
        inputHero.hitRadio = hero.GetSumAttribute(AttributeEnum.AccuRate).Value;
        inputHero.dodgeRadio = hero.GetSumAttribute(AttributeEnum.DodgeRate).Value;
        inputHero.moveSpeed = hero.GetSumAttribute(AttributeEnum.Speed).Value;
        inputHero.malaRecover = hero.GetSumAttribute(AttributeEnum.MpRecover).Value;
        inputHero.lifeRecover = hero.GetSumAttribute(AttributeEnum.HpRecover).Value;

        inputHero.addWomenDamage = hero.GetSumAttribute(AttributeEnum.AddWomenDamage).Value;
        inputHero.subWomenDamage = hero.GetSumAttribute(AttributeEnum.SubWomenDamage).Value;
        inputHero.addMenDamage = hero.GetSumAttribute(AttributeEnum.AddMenDamage).Value;
        inputHero.subMenDamage = hero.GetSumAttribute(AttributeEnum.SubMenDamage).Value;
        inputHero.addAttackerDamage = hero.GetSumAttribute(AttributeEnum.AddAttackerDamage).Value;
        inputHero.subAttackerDamage = hero.GetSumAttribute(AttributeEnum.SubAttackerDamage).Value;
        inputHero.addControlerDamage = hero.GetSumAttribute(AttributeEnum.AddControlerDamage).Value;
        inputHero.subControlerDamage = hero.GetSumAttribute(AttributeEnum.SubControlerDamage).Value;
        inputHero.addAssistDamage = hero.GetSumAttribute(AttributeEnum.AddAssistDamage).Value;
        inputHero.subAssistDamage = hero.GetSumAttribute(AttributeEnum.SubAssistDamage).Value;
        inputHero.addDefenseDamage = hero.GetSumAttribute(AttributeEnum.AddDefenseDamage).Value;
        inputHero.subDefenseDamage = hero.GetSumAttribute(AttributeEnum.SubDefenseDamage).Value;



    }
    /// <summary>
    /// Uses the current player ride for both ride skills and visuals, marked as not mounted.
    /// </summary>
    private static void SetLocalHeroRide(InputHeroData inputHero)
    {
        Ride ride = RideManager.Instance.CurPlayerRide;
        SetRideSkillData(inputHero, ride);
        inputHero.simpleRideData = new InputSimpleRideData(ride, false);
    }

    /// <summary>
    /// Fills the local hero's skill data from unlocked skills only; slot layout comes straight from
    /// the hero.
    /// </summary>
    private static void SetLocalHeroSkill(InputHeroData inputHero, Hero hero)
    {
        inputHero.heroDictSkills = DictDataManager.Instance.dictHeroSkill.GetList_heroId(hero.Id);
        // The slot map is taken from hero.SkillPos as is, not rebuilt.
        inputHero.skillPos = hero.SkillPos;

        Dictionary<int, Skill> skills = SkillManager.Instance.GetSkillsByHeroId(hero.Id);
        inputHero.concludeSkillData = new Dictionary<int, InputSkillData>();

        //普攻1被动2大招3心觉4虚拟 (类型0为普通技能 类型1为友情技能)
        if (skills != null)
        {
            // If SkillManager returns null, concludeSkillData stays empty.
            foreach (var item in skills.Values)
            {
                // Locked skills are left out entirely rather than added as locked.
                if (item.IsUnlock())
                {
                    DictHeroSkill.Model sk = DictDataManager.Instance.dictHeroSkill.GetModel(item.Model.id);
                    // For each conclude id the first unlocked skill wins.
                    if (inputHero.concludeSkillData.ContainsKey(sk.concludeSkillId))
                    {
                        continue;
                    }
                    InputSkillData data = new InputSkillData();
                    data.skillId = item.Id;
                    data.skillLev = item.Level;
                    data.castRadio = 1f;
                    data.weight = item.Model.weight;
                    data.lastCastUTCTime = 0L;
                    inputHero.concludeSkillData[item.Model.concludeSkillId] = data;
                }
            }
        }
    }

    /// <summary>
    /// Adds every skill of every xin-jue the local hero owns, at level 1, with unlock state from
    /// the xin-jue itself.
    /// </summary>
    private static void SetLocalXinJueSkill(InputHeroData hero)
    {
        hero.xinjieSkillData = new Dictionary<int, InputSkillData>();
        List<XinJue> xinjues = XinJueManager.Instance.GetXinJueList(hero.heroId);
        foreach (var item in xinjues)
        {
            // A skill id that appears in several xin-jues keeps the entry from the first one.
            foreach (var skillid in item.GetAllSkillid())
            {
                DictHeroSkill.Model skillmodel = Skill.GetModel(skillid);
                if (skillmodel != null)
                {
                    InputSkillData skilldata = new InputSkillData();
                    skilldata.skillId = skillid;
                    skilldata.castRadio = 1f;
                    skilldata.weight = skillmodel.weight;
                    skilldata.lastCastUTCTime = 0L;
                    skilldata.skillLev = 1;
                    skilldata.isUnLock = item.IsUnLockSkill(skillid);
                    if (!hero.xinjieSkillData.ContainsKey(skillid))
                    {
                        hero.xinjieSkillData[skillid] = skilldata;
                    }
                }
                else
                {
                    // A skill id missing from the skill table is logged and skipped, not thrown.
                    LogFact.Inst().LogError("策划  心觉技能id和heroskillid不一致xinjueskillid" + skillid);
                }

            }
        }
    }

    /// <summary>
    /// Builds xin-jue skills for another player's hero; the table decides which xin-jues exist, and
    /// the server only updates their state.
    /// </summary>
    private static void SetOtherXinjueSkill(InputHeroData hero, List<CysaVel.PB.XinJueInfo> xinjues)
    {
        List<XinJue> list = new List<XinJue>();
        // Starts from every table row for this hero id, each initialised from table data.
        foreach (var dictdata in DictDataManager.Instance.dictXinjue.Dict.Values)
        {
            if (dictdata.heroId == hero.heroId)
            {
                XinJue data = new XinJue();
                data.InitData(dictdata);
                list.Add(data);
            }
        }
        // Server entries for other heroes are ignored after the hero id is resolved from the
        // xin-jue id.
        foreach (var instdata in xinjues)
        {
            int heroid = XinJue.GetHeroIdByXinJueId(instdata.xueJueId);
            if (hero.heroId == heroid)
            {
                // A server entry whose id is not in the table list is dropped; a matching one
                // replaces that row's state and stops the search.
                foreach (var localdata in list)//检查输入xinjuedata是否在本地字典里有数据（策划改表可能修改数据导致）
                {
                    if (localdata.Id == instdata.xueJueId)//没有的数据不输入，保证以策划表数据为主
                    {
                        localdata.InitData(instdata);
                        break;
                    }
                }
            }
        }
        // The skill map is rebuilt from the merged list, using the same level-1 and first-wins
        // rules as the local version.
        hero.xinjieSkillData = new Dictionary<int, InputSkillData>();//技能数据也要变
        foreach (var item in list)
        {
            foreach (var skillid in item.GetAllSkillid())
            {
                DictHeroSkill.Model skillmodel = Skill.GetModel(skillid);
                if (skillmodel != null)
                {
                    InputSkillData skilldata = new InputSkillData();
                    skilldata.skillId = skillid;
                    skilldata.castRadio = 1f;
                    skilldata.weight = skillmodel.weight;
                    skilldata.lastCastUTCTime = 0L;
                    skilldata.skillLev = 1;
                    skilldata.isUnLock = item.IsUnLockSkill(skillid);
                    if (!hero.xinjieSkillData.ContainsKey(skillid))
                    {
                        hero.xinjieSkillData[skillid] = skilldata;
                    }
                }
                else
                {
                    LogFact.Inst().LogError("策划  心觉技能id和heroskillid不一致xinjueskillid" + skillid);
                }

            }
        }
    }


    /// <summary>
    /// Replaces equipment with the local equips currently on this hero; the order follows the
    /// dictionary enumeration.
    /// </summary>
    private static void SetLocalHeroEquip(InputHeroData hero)
    {
        hero.equipDatas = new List<InputEquipData>();
        Dictionary<int, Equip> equips = EquipManager.Instance.GetEquipsForHero(hero.heroId);
        foreach (var item in equips.Values)
        {
            InputEquipData data = new InputEquipData();
            data.equipId = item.Id;
            hero.equipDatas.Add(data);
        }
    }

    /// <summary>
    /// Builds acupoint skills from local data; a null result returns early without creating the
    /// map.
    /// </summary>
    private static void SetLocalChongXueSkillData(InputHeroData hero)
    {
        Dictionary<int, ChongXue> xues = ChongXueManager.Instance.GetHeroXues(hero.heroId);
        // With no acupoint data, chongxueSkillData is left as it was.
        if (xues == null) return;
        hero.chongxueSkillData = new Dictionary<int, InputChongxueSkillData>();
        foreach (var item in xues.Values)
        {
            if (item.HeroId == hero.heroId)
            {
                // An effect applies for the exact battle type or All, and MMO effects also apply
                // in QieCuo battles.
                if (item.EffectBattleType == SceneManager.Instance.battleType || item.EffectBattleType == DictBattleTypeEnum.All || (item.EffectBattleType == DictBattleTypeEnum.MMO && SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo))
                {
                    InputChongxueSkillData data = new InputChongxueSkillData();
                    DictChongXueEffect.Model mode = DictDataManager.Instance.dictChongXueEffect.Dict[item.Id + item.HeroId * 100];
                    data.skill.skillId = item.EffectSkillId;
                    data.skill.skillLev = item.Level;
                    data.skill.castRadio = mode.skillRate;
                    data.skill.weight = Skill.GetModel(item.EffectSkillId).weight;
                    data.skill.lastCastUTCTime = 0L;
                    data.skill.isUnLock = item.IsUnlock();

                    // Uses the same id + heroId * 100 key as the server-side builder, so the two
                    // maps are keyed alike.
                    hero.chongxueSkillData[item.Id + item.HeroId * 100] = data;
                }
            }

        }
    }

    /// <summary>
    /// Builds zhen-yan skills from every formation the local player has, filtered by the hero's
    /// career and the battle type; unlock state comes from each zhen-yan.
    /// </summary>
    private static void SetLocalZhenYanSkillData(InputHeroData hero)
    {
        Dictionary<int, ZhenFa> zhenyans = ZhenFaManager.Instance.CurPlayerZhenFas;
        hero.zhenfaSkillData = new Dictionary<int, InputZhenYanSkillData>();
        DictHero.Model heroMod = CysaVel.Hero.GetModel(hero.heroId);
        // If two formations contain the same zhen-yan id, the later one enumerated replaces the
        // entry.
        foreach (var item in zhenyans.Values)
        {
            foreach (ZhenYan zy in item.ZhenYans.Values)
            {
                // A career mismatch skips the zhen-yan with no locked placeholder, unlike the
                // server-side builder.
                if (zy.Model.heroCareers.Contains(heroMod.careerId))
                {
                    if (zy.EffectBattleType == SceneManager.Instance.battleType || zy.EffectBattleType == DictBattleTypeEnum.All)
                    {
                        DictZhenYan.Model mode = DictDataManager.Instance.dictZhenYan.Dict[zy.Id];
                        InputZhenYanSkillData data = new InputZhenYanSkillData();
                        data.dictId = zy.Id;
                        data.skill.skillId = zy.SkillId;
                        data.skill.skillLev = zy.Level;
                        data.skill.castRadio = mode.skillRate;
                        data.skill.weight = Skill.GetModel(zy.SkillId).weight;
                        data.skill.lastCastUTCTime = 0L;
                        data.skill.isUnLock = zy.IsUnlock();
                        // The cast rate comes from the table row via the dictionary indexer, which
                        // throws if the id is missing.
                        hero.zhenfaSkillData[zy.Id] = data;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Sets talisman visuals and grouped talisman skills for the local hero; the map is created
    /// before the null check, so it is never null.
    /// </summary>
    private static void SetLocalTalismanSkillData(InputHeroData hero, float scale)
    {
        TalismanData item = TalismanManager.Instance.GetHeroEquipedTalismanData(hero.heroId);
        hero.tailsmanSkillData = new Dictionary<int, List<InputTalismanSkillData>>();
        if (item == null) return;

        hero.talismanSkinId = item.SkinId;
        hero.talismanScoreSkinId = item.ScoreSkinId;
        // The scale comes from the caller (the hero model), not from the talisman.
        hero.talismanScale = scale;

        // Skills are added only when the talisman is equipped on this hero, although the visuals
        // above are set either way.
        if (item.equippedHeroId == hero.heroId)
        {
            for (int i = 0; i < item.Skills.Count; i++)
            {
                InputTalismanSkillData data = new InputTalismanSkillData();
                data.skill = new InputSkillData();

                data.skill.skillId = item.Skills[i].Key;
                data.skill.skillLev = 1;
                data.skill.castRadio = 1;
                data.skill.weight = 1;
                data.skill.lastCastUTCTime = 0L;
                data.skill.isUnLock = true;

                data.extraVal = item.Skills[i].Value;

                // Entries that share a skill id are grouped into one list, so each entry's
                // extraVal is kept; for example, two entries for skill 7 give a list of two.
                if (!hero.tailsmanSkillData.ContainsKey(data.skill.skillId))
                {
                    hero.tailsmanSkillData.Add(data.skill.skillId, new List<InputTalismanSkillData>() { data });
                }
                else
                {
                    hero.tailsmanSkillData[data.skill.skillId].Add(data);
                }
            }
        }
    }

    /// <summary>
    /// Gives the local player an empty team-member list.
    /// </summary>
    internal static void SetLocalPlayerTeamMemberRelation(InputPlayerData playerData)
    {
        playerData.teamMembers = new List<long>();
    }

    /// <summary>
    /// Gives the local player an empty friend list.
    /// </summary>
    internal static void SetLocalPlayerFriendMemberRelation(InputPlayerData playerData)
    {
        playerData.friendMembers = new List<long>();
    }



    /// <summary>
    /// Builds an other-player record from the lightweight scene message: identity, position, HP
    /// from the server, equipment ids and ride visuals, with no skill data.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.SceneOtherPlayer player)
    {
        InputPlayerData datareturn = new InputPlayerData();

        datareturn.guid = player.guid;

        // Scene flags such as team death, transfer, key holding and attackability are copied
        // before the shared player details.
        datareturn.isAllTeamDead = player.isAllTeamDead;
        datareturn.isTransfer = player.showTransfer;
        datareturn.chengHaoName = player.instPlayers.chengHaoName;
        datareturn.chengHaoLevel = player.instPlayers.chengHaoLevel;
        datareturn.chengHaoPic = player.instPlayers.chengHaoPic;
        datareturn.chengHaoIcon = player.instPlayers.chengHaoIcon;
        datareturn.isHaveKey = player.isHaveKey;
        datareturn.isCanBeAttack = player.canBeAttack;
        DataUtil.GetPlayerDetailData(player.instPlayers, datareturn);
        datareturn.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        datareturn.heroDatas.Add(data);

        // The spawn id is read from the local HeroManager's copy of this hero; a hero unknown
        // locally throws here.
        Hero hero = CysaVel.HeroManager.Instance.GetHero(player.heroId);
        data.bornID = hero.Model.born_id;
        data.level = player.heroLevel;
        data.positionX = player.pos.posX;
        data.positionZ = player.pos.posZ;
        data.positionY = player.pos.posY;
        data.EulerY = player.pos.eulerY;
        data.randomSeed = player.seed;
        data.defaultDead = player.isDead;

        // Talisman visuals are shown only when the talisman still has durability above zero.
        if (player.instPlayers != null && player.instPlayers.talismanImageInfo != null && player.instPlayers.talismanImageInfo.durability > 0)
        {
            data.talismanSkinId = player.instPlayers.talismanImageInfo.skinId;
            data.talismanScoreSkinId = player.instPlayers.talismanImageInfo.scoreSkinId;
            data.talismanScale = player.instPlayers.talismanImageInfo.talismanScale;
        }

        data.objType = ObjType.PLAYER;
        // In team and union dungeons everyone shares the THE_LONE_RANGER camp; elsewhere the
        // player's country decides the camp.
        if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
        {
            data.logicCampType = CampType.THE_LONE_RANGER;
        }
        else
        {
            data.logicCampType = (CampType)player.instPlayers.country;
        }
        data.aiClass = AIClass.MMO_OTHER;

        data.heroId = player.heroId;
        data.level = player.heroLevel;

        data.simpleRideData = new InputSimpleRideData();
        data.simpleRideData.custumeId = player.custumeId;
        data.simpleRideData.isShowCustume = player.isShowCustume;
        data.simpleRideData.qulityID = player.qualityId;
        data.simpleRideData.isUseRide = player.isUseRide;
        data.simpleRideData.isRide = player.isRide;

        // Passing false keeps the server's remaining HP as is.
        SetPlayerAtr(data, player.heroProp, player.spareHP, player.spareMp, player.spareAnger, false);



        // No skill tables: other players are driven by MMO_OTHER AI without local skill data.
        data.heroDictSkills = null;
        data.concludeSkillData = null;

        SetOtherPlayerEquipData(data, player.heroEquipIds);

        return datareturn;
    }

    /// <summary>
    /// Builds a scene player from the full message; the local player gets full detail and empty
    /// relation lists, while others get the simplified data.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.ScenePlayer player)
    {
        InputPlayerData datareturn = new InputPlayerData();

        datareturn.guid = player.guid;

        datareturn.isAllTeamDead = player.isAllTeamDead;
        datareturn.isTransfer = player.showTransfer;
        datareturn.chengHaoName = player.playerAndHeroInfo.instPlayers.chengHaoName;
        datareturn.chengHaoLevel = player.playerAndHeroInfo.instPlayers.chengHaoLevel;
        datareturn.chengHaoPic = player.playerAndHeroInfo.instPlayers.chengHaoPic;
        datareturn.chengHaoIcon = player.playerAndHeroInfo.instPlayers.chengHaoIcon;
        datareturn.isHaveKey = player.isHaveKey;

        DataUtil.GetPlayerDetailData(player.playerAndHeroInfo.instPlayers, datareturn);
        datareturn.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        datareturn.heroDatas.Add(data);

        // Indexing an empty heroInfos throws, so the null check only guards a null first entry.
        CysaVel.PB.HeroInfo pbHero = player.playerAndHeroInfo.heroInfos[0];
        if (pbHero != null)
        {
            Hero hero = CysaVel.HeroManager.Instance.GetHero(pbHero.instPlayerHeros.heroId);
            data.bornID = hero.Model.born_id;
        }
        data.positionX = player.pos.posX;
        data.positionZ = player.pos.posZ;
        data.positionY = player.pos.posY;
        data.EulerY = player.pos.eulerY;
        data.randomSeed = player.seed;
        data.defaultDead = player.isDead;


        data.objType = ObjType.PLAYER;
        if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
        {
            data.logicCampType = CampType.THE_LONE_RANGER;
        }
        else
        {
            data.logicCampType = (CampType)player.playerAndHeroInfo.instPlayers.country;
        }

        // The local player is recognised by matching the player id to NetManager's current
        // playerID.
        if (player.playerAndHeroInfo.instPlayers.playerId == CysaVel.NetManager.Instance.playerID)
        {
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                data.aiClass = AIClass.MMO_TEAMCOPY_MAIN;
            }
            else
            {
                data.aiClass = AIClass.MMO_MAIN;
            }

            // Full detail, including skills and rescaled HP, is needed only for the hero the
            // client controls.
            DataUtil.GetHeroDetailData(player.playerAndHeroInfo, data, player.playerAndHeroInfo.heroInfos[0]);
            SetLocalPlayerTeamMemberRelation(datareturn);
            SetLocalPlayerFriendMemberRelation(datareturn);
        }
        else
        {
            data.aiClass = AIClass.MMO_OTHER;
            // Other players get attributes, equipment and ride visuals, with skills set to null.
            DataUtil.GetHeroSimpleData(player.playerAndHeroInfo, data, player.playerAndHeroInfo.heroInfos[0]);
        }
        // Buffs are applied last for both branches, after the detail fill has replaced other
        // fields.
        DataUtil.SetRemoteBuffData(data, player.heroBuffs);

        return datareturn;
    }



    /// <summary>
    /// Builds a scene monster from the scene-enemy table and server state; table attributes are set
    /// first and then the server's current vitals and maximum HP are written over them.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.SceneMonster monster)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.heroDatas = new List<InputHeroData>();

        retData.guid = monster.guid;
        retData.sceneMonsterId = monster.scene_enemyID;
        retData.playerId = -1;
        retData.sceneNpcId = -1;
        retData.level = monster.level;
        // The player name is built from the enemy table id, and belongPlayerName carries the
        // owner's name for display.
        retData.playerName = "monster_" + monster.scene_enemyID;
        retData.specialShowName = monster.belongPlayerName;
        retData.belongGuid = monster.belongGuid;

        retData.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        retData.heroDatas.Add(data);
        DictSceneEnemy.Model scenemodel = DictDataManager.Instance.dictSceneEnemy.GetModel(monster.scene_enemyID);
        // A scene enemy id missing from the table throws rather than spawning a blank monster.
        if (scenemodel == null)
        {
            throw new Exception("策划大爷填了个Scene_enemyID:" + monster.scene_enemyID + " 可惜表里找不到,策划大爷改一下。");
        }

        // A monster with an owner guid above zero runs MMO_TRUCK AI; unowned monsters run
        // MMO_MONSTER.
        if (monster.belongGuid > 0)
        {
            data.aiClass = AIClass.MMO_TRUCK;
        }
        else
        {
            data.aiClass = AIClass.MMO_MONSTER;
        }

        data.objType = ObjType.MONSTER;
        data.heroId = scenemodel.heroid;
        data.level = 1;
        data.positionX = monster.pos.posX;
        data.positionZ = monster.pos.posZ;
        data.positionY = monster.pos.posY;
        data.EulerY = monster.pos.eulerY;
        data.logicCampType = (CampType)scenemodel.campType;
        data.randomSeed = monster.seed;
        // Uses the in-memory attribute table by indexer, so a missing commonMonsterID throws.
        DictCommonAttributeManager.Model mode = DictCommonAttributeManager.Instance.MemeryDict[scenemodel.commonMonsterID];

        // SetMonsterAttribute resets hp and maxhp from the table, so the server values below must
        // come after it.
        SetMonsterAttribute(data, mode);
        SetRemoteBuffData(data, monster.heroBuffs);
        SetMonsterEquip(data, scenemodel.partUnitIDs);

        // Remaining HP of zero or below spawns the monster dead.
        data.defaultDead = monster.spareHP <= 0 ? true : false;
        data.anger = monster.spareAnger;
        data.hp = monster.spareHP;
        data.mp = monster.spareMp;

        // Maximum HP is finally replaced with the server value, discarding the table's.
        data.maxhp = new InputHeroAttribute(monster.maxHp);
        return retData;
    }

    /// <summary>
    /// Copies a common-attribute table row onto a hero: vitals, combat stats, immunity mask,
    /// permanent buff influence, scale and damage modifiers.
    /// </summary>
    public static void SetMonsterAttribute(InputHeroData inputHero, DictCommonAttributeManager.Model mo)
    {
        // Current and maximum HP both start at the table hp, so monsters spawn at full health
        // unless a caller overwrites hp.
        inputHero.hp = mo.hp;
        inputHero.maxhp = new InputHeroAttribute(mo.hp);
        inputHero.mp = mo.origMp;
        inputHero.maxmp = mo.maxMp;
        inputHero.anger = mo.origAnger;
        inputHero.maxanger = 1000;

        // Physical and magic attack both take the table's single attack value.
        inputHero.attackPhy = new InputHeroAttribute(mo.attack);//物理攻击
        inputHero.attackMagic = new InputHeroAttribute(mo.attack);//魔法攻击
        inputHero.phyDef = new InputHeroAttribute(mo.outerDefence);//外防
        inputHero.magDef = new InputHeroAttribute(mo.innerDefence);//内防
        inputHero.moveSpeed = mo.speed;//移速
        inputHero.critRadio = mo.crit;//暴击率
        inputHero.anicritRadio = mo.antiCrit;//暴抗率
        inputHero.critFactor = mo.critFactor;//暴伤加成
        inputHero.withStood = mo.withStood;//格挡率
        inputHero.blockMitigate = mo.antiWithStood;//格挡伤害减免
        inputHero.currentSubDamageRadio = mo.dmgSub;//伤害减免
        inputHero.currentAddDamageRadio = mo.dmgAdd;//伤害增加
        inputHero.hitRadio = mo.hit;//命中率
        inputHero.dodgeRadio = mo.dodge;//闪避率
        inputHero.deadReturnAnger = mo.deadGetAnger;

        inputHero.shieldWeaponPerdure = mo.shieldWeaponPerdure;
        inputHero.immuneSpeAttackState = 0;
        // Each immune state sets one bit of a 32-bit mask, after masking its id to 0 through 31;
        // for example, states 1 and 4 give 2 | 16 = 18, and state 35 maps to the same bit as 3.
        foreach (var item in mo.immuneSpeAttackState)
        {
            inputHero.immuneSpeAttackState |= (uint)(1 << (item & 0x1f));
        }
        // The permanent buff-influence settings are passed on to the hero's buffInflunceUtil.
        inputHero.buffInflunceUtil.Init(mo.foreverBuffinflunceType);

        inputHero.defaultScale = mo.scale;

        inputHero.addWomenDamage = mo.addWomenDamage;//女性增加伤害
        inputHero.subWomenDamage = mo.subWomenDamage;//女性减少伤
        inputHero.addMenDamage = mo.addMenDamage;//男性增加伤害
        inputHero.subMenDamage = mo.subMenDamage;//男性减少伤
        inputHero.addAttackerDamage = mo.addAttackerDamage;//攻击型增加伤害
        inputHero.subAttackerDamage = mo.subAttackerDamage;//攻击型减少伤
        inputHero.addControlerDamage = mo.addControlerDamage;//控制型增加伤害
        inputHero.subControlerDamage = mo.subControlerDamage;//控制型减少伤
        inputHero.addAssistDamage = mo.addAssistDamage;//辅助型增加伤害
        inputHero.subAssistDamage = mo.subAssistDamage;//辅助型减少伤
        inputHero.addDefenseDamage = mo.addDefenseDamage;//防守型增加伤害
        inputHero.subDefenseDamage = mo.subDefenseDamage;//防守型减少伤
    }

    /// <summary>
    /// Sets monster skills from an explicit common-skill list, or from the hero table when the list
    /// is empty; correctLev -1 keeps each skill's own level.
    /// </summary>
    public static void SetMonsterSkill(InputHeroData inputHero, List<int> commonMonsterSkillIDs, int correctLev = -1)
    {
        inputHero.skillPos = new Dictionary<int, int>();
        inputHero.concludeSkillData = new Dictionary<int, InputSkillData>();
        inputHero.heroDictSkills = new List<DictHeroSkill.Model>();
        //普攻1被动2大招3设定
        //pos1 pos2 pos3 ...
        int step = 1;

        //这个是换装系统或者其他地方，直接手动指定专门的技能数组，优先级最高，appendHero类型的换装也要走这里，只不过装备的怪物会有一套它自己的技能id
        if (commonMonsterSkillIDs.Count <= 0)
        {
            // SetHeroSkill replaces the three collections created above, including heroDictSkills
            // with the hero's table list.
            SetHeroSkill(inputHero, correctLev);
        }
        else
        {
            // Processes the common skills in list order; slot numbering depends on that order.
            foreach (var commonSkillID in commonMonsterSkillIDs)
            {
                DictCommonSkill.Model model = DictDataManager.Instance.dictCommonSkill.GetModel(commonSkillID);
                DictHeroSkill.Model skillModel = DictDataManager.Instance.dictHeroSkill.GetModel(model.skillID);

                // A common skill whose skill id has no hero-skill row throws.
                if (skillModel == null)
                    throw new Exception("策划大爷填了个DictCommonSkill 对应的技能ID找不到 ID:" + model.id + "  skillID:" + model.skillID + " 可惜表里找不到,策划大爷改一下。");

                // Every model is recorded in heroDictSkills before the duplicate check, so
                // duplicates still appear there.
                inputHero.heroDictSkills.Add(skillModel);

                //一系列技能会包含很多能力id，只要添加最终能力(concludeSkillId)，避免多添加
                if (inputHero.concludeSkillData.ContainsKey(skillModel.concludeSkillId))
                {
                    continue;
                }

                // The first common skill for each conclude id wins; later ones in the same chain
                // are skipped.
                InputSkillData data = new InputSkillData();
                data.skillId = model.skillID;
                // A correctLev other than -1 overrides the table level; summons pass the
                // summoner's level here.
                data.skillLev = (correctLev != -1 ? correctLev : model.skillLev);
                data.castRadio = model.skillCastRadio;
                data.weight = model.skillWeight;
                // Extra skill parameters are parsed from add_params into vals.
                data.vals = Battle.Engine.CommonUtil.GetDynamicParams(model.add_params);
                inputHero.concludeSkillData[skillModel.concludeSkillId] = data;
                // Slot rules match SetHeroSkill: terminate kind goes to slot 0, and
                // self-concluding active skills fill slots 1, 2, 3 in order.
                if (skillModel.kind == (int)SkillKindEnum.TerminateSkill)
                {
                    inputHero.skillPos[0] = skillModel.id;
                }
                else if (skillModel.kind == (int)SkillKindEnum.ActiveSkill && (skillModel.concludeSkillId == skillModel.id))
                {
                    inputHero.skillPos[step++] = skillModel.id;
                }
            }


        }
    }


    /// <summary>
    /// Replaces equipment with one entry per id, in list order.
    /// </summary>
    public static void SetMonsterEquip(InputHeroData inputHero, List<int> commonEquipIds)
    {
        inputHero.equipDatas = new List<InputEquipData>();

        foreach (var id in commonEquipIds)
        {
            InputEquipData data = new InputEquipData();
            data.equipId = id;
            inputHero.equipDatas.Add(data);
        }
    }

    /// <summary>
    /// Builds a scene NPC from its table row and server position; the NPC has no AI and ends with
    /// the PEACE camp.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.SceneNpc npc)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.heroDatas = new List<InputHeroData>();

        retData.guid = npc.guid;
        retData.sceneNpcId = npc.scene_npcID;
        retData.sceneMonsterId = -1;
        retData.playerId = -1;
        retData.level = npc.level;
        retData.playerName = "npc_" + npc.scene_npcID;

        retData.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        retData.heroDatas.Add(data);
        // An NPC id missing from the table throws.
        DictSceneNpc.Model scenemodel = DictDataManager.Instance.dictSceneNpc.GetModel(npc.scene_npcID);
        if (scenemodel == null)
        {
            throw new Exception("the scene npc id:" + npc.scene_npcID + " is not at json data");
        }

        data.aiClass = AIClass.NONE;
        data.objType = ObjType.NPC;

        // The table camp is assigned first, then replaced by PEACE, so the table value has no
        // effect.
        data.logicCampType = (CampType)scenemodel.campType;
        data.logicCampType = CampType.PEACE;
        data.heroId = scenemodel.heroid;
        data.level = 1;
        data.positionX = npc.pos.posX;
        data.positionZ = npc.pos.posZ;
        data.positionY = npc.pos.posY;
        data.EulerY = npc.pos.eulerY;

        return retData;
    }

    /// <summary>
    /// Builds an NPC from the tables alone, using the caller's guid and the NPC's configured scene
    /// point for its position.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(DictScene.Model sceneData, int npcID, long guid)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.heroDatas = new List<InputHeroData>();

        retData.guid = guid;
        retData.sceneNpcId = npcID;
        retData.sceneMonsterId = -1;
        retData.playerId = -1;
        retData.level = 1;
        retData.playerName = "npc_" + npcID;

        retData.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        retData.heroDatas.Add(data);
        DictSceneNpc.Model scenemodel = DictDataManager.Instance.dictSceneNpc.GetModel(npcID);
        if (scenemodel == null)
        {
            throw new Exception("the scene npc id:" + npcID + " is not at json data");
        }
        // The position comes from the scene point row matching the NPC's position_id in this
        // scene; a missing point throws.
        DictScenePointManager.Model positionModel = DictScenePointManager.Instance.GetModel(sceneData.sence_res_id, scenemodel.position_id);
        if (positionModel == null)
        {
            throw new Exception("the scene npc id:" + npcID + " position error");
        }
        data.aiClass = AIClass.NONE;
        data.objType = ObjType.NPC;

        data.logicCampType = (CampType)scenemodel.campType;
        data.logicCampType = CampType.PEACE;
        data.heroId = scenemodel.heroid;
        data.level = 1;
        data.positionX = positionModel.positionx;
        data.positionZ = positionModel.positionz;
        data.positionY = positionModel.PositionY;
        data.EulerY = positionModel.eluery;

        return retData;
    }

    /// <summary>
    /// Builds a country-war weapon as a monster: stats from the weapon's attribute row, camp from
    /// the server's country, current HP from the server.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.SceneWarWeapon weapon)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.heroDatas = new List<InputHeroData>();

        retData.guid = weapon.guid;
        retData.sceneMonsterId = -1;
        retData.playerId = -1;
        retData.sceneNpcId = -1;
        retData.level = 1;
        retData.playerName = "Weapon_" + weapon.weaponId;

        retData.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        retData.heroDatas.Add(data);
        DictCountryWarWeapon.Model weaponModel = DictDataManager.Instance.dictCountryWarWeapon.GetModel(weapon.weaponId);

        data.aiClass = AIClass.MMO_MONSTER;
        data.objType = ObjType.MONSTER;
        data.heroId = weaponModel.heroId;
        data.level = 1;
        data.positionX = weapon.pos.posX;
        data.positionZ = weapon.pos.posZ;
        data.positionY = weapon.pos.posY;
        data.EulerY = weapon.pos.eulerY;
        // The weapon fights for the country number the server sends.
        data.logicCampType = (CampType)weapon.country;
        data.randomSeed = weapon.seed;
        // Indexing the in-memory table throws if the weapon's attribute id is missing.
        DictCommonAttributeManager.Model mode = DictCommonAttributeManager.Instance.MemeryDict[weaponModel.commonAttrID];

        SetMonsterAttribute(data, mode);


        // Only current HP is set from the server; maximum HP stays at the table value.
        data.defaultDead = weapon.spareHP <= 0 ? true : false;
        data.hp = weapon.spareHP;
        return retData;
    }

    /// <summary>
    /// Builds a scene summon from the summon table and server state; the camp ends as the server's
    /// country.
    /// </summary>
    public static InputPlayerData GetSummonData(CysaVel.PB.SceneSummon s)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.heroDatas = new List<InputHeroData>();

        retData.guid = s.guid;
        retData.sceneMonsterId = -1;
        retData.playerId = -1;
        retData.sceneNpcId = -1;
        retData.level = 1;
        retData.playerName = "Sum_" + s.heroSummonId;
        retData.belongGuid = s.belongGuid;
        InputHeroData data = new InputHeroData();
        retData.heroDatas.Add(data);
        // The summon row is dereferenced without a null check, so an unknown summon id fails on
        // the next access.
        DictHeroSkillReleaseSummon.Model model = DictDataManager.Instance.dictHeroSkillReleaseSummon.GetModel(s.heroSummonId);
        data.aiClass = AIClass.SUMMON;
        data.objType = ObjType.MONSTER;
        data.heroId = model.heroID;
        data.level = 1;
        data.positionX = s.pos.posX;
        data.positionZ = s.pos.posZ;
        data.positionY = s.pos.posY;
        data.EulerY = s.pos.eulerY;
        // JING is assigned and then replaced by the server country on the next line.
        data.logicCampType = CampType.JING;
        data.logicCampType = (CampType)s.country;
        data.summonEnemyID = s.heroSummonId;
        // Attributes come from the in-memory table; the server's remaining HP, MP and anger
        // replace the table values afterwards.
        DictCommonAttributeManager.Model mode = DictCommonAttributeManager.Instance.MemeryDict[model.commonMonsterID];

        SetMonsterAttribute(data, mode);
        data.defaultDead = s.spareHP <= 0 ? true : false;
        data.hp = s.spareHP;
        data.mp = s.spareMp;
        data.anger = s.spareAnger;
        return retData;
    }

    /// <summary>
    /// Builds a country-war flag as a monster; the hero id comes from the message, and stats come
    /// from the flag's attribute row.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.SceneWarFlag flag)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.heroDatas = new List<InputHeroData>();

        retData.guid = flag.guid;
        retData.sceneMonsterId = -1;
        retData.playerId = -1;
        retData.sceneNpcId = -1;
        retData.level = 1;
        retData.playerName = "Flag_" + flag.flagId;

        retData.heroDatas = new List<InputHeroData>();
        InputHeroData data = new InputHeroData();
        retData.heroDatas.Add(data);
        DictCountryWarFlag.Model flagModel = DictDataManager.Instance.dictCountryWarFlag.GetModel(flag.flagId);

        data.aiClass = AIClass.MMO_MONSTER;
        data.objType = ObjType.MONSTER;
        data.heroId = flag.heroId;
        data.level = 1;
        data.positionX = flag.pos.posX;
        data.positionZ = flag.pos.posZ;
        data.positionY = flag.pos.posY;
        data.EulerY = flag.pos.eulerY;
        data.logicCampType = (CampType)flag.country;
        data.randomSeed = flag.seed;
        // Indexing the in-memory table throws if the flag's attribute id is missing.
        DictCommonAttributeManager.Model mode = DictCommonAttributeManager.Instance.MemeryDict[flagModel.commonAttrID];

        SetMonsterAttribute(data, mode);

        data.defaultDead = flag.spareHP <= 0 ? true : false;
        data.hp = flag.spareHP;
        // A non-zero server maximum HP replaces only the base part of the table-built maximum;
        // zero keeps the table value.
        if (flag.maxHp != 0)
            data.maxhp.BaseValue = flag.maxHp;
        return retData;
    }

    /// <summary>
    /// Wraps a treasure box as a BOX scene object with its position, read time and box type.
    /// </summary>
    public static InputTreasureObjData GetInputTreasureObjData(CysaVel.PB.TreasureBox box)
    {
        InputTreasureObjData objData = new InputTreasureObjData();
        objData.guid = box.guid;
        objData.objId = box.boxId;
        objData.objType = TreasureSceneObjType.BOX;
        objData.positionX = box.boxPos.posX;
        objData.positionY = box.boxPos.posY;
        objData.positionZ = box.boxPos.posZ;
        objData.EulerY = box.boxPos.eulerY;
        objData.boxReadTime = box.readTime;
        objData.boxType = box.boxType;
        return objData;
    }

    /// <summary>
    /// Wraps a buff building as a BUILDING scene object, carrying its pick state, read time and
    /// buff id.
    /// </summary>
    public static InputTreasureObjData GetInputTreasureObjData(CysaVel.PB.TreasureBuffBuilding building)
    {
        InputTreasureObjData objData = new InputTreasureObjData();
        objData.guid = building.guid;
        objData.objId = building.buildingId;
        objData.objType = TreasureSceneObjType.BUILDING;
        objData.positionX = building.buffBuildingPos.posX;
        objData.positionY = building.buffBuildingPos.posY;
        objData.positionZ = building.buffBuildingPos.posZ;
        objData.EulerY = building.buffBuildingPos.eulerY;
        objData.hasBeenPicked = building.hasBeenPicked;
        objData.boxReadTime = building.readTime;
        objData.buffId = building.buffId;
        return objData;
    }

    /// <summary>
    /// Wraps dropped goods as a DROP scene object, with item id, class id and count.
    /// </summary>
    public static InputTreasureObjData GetInputTreasureObjData(CysaVel.PB.DropGoods goods)
    {
        InputTreasureObjData objData = new InputTreasureObjData();
        objData.guid = goods.guid;
        objData.objId = goods.goods.objId;
        objData.classId = goods.goods.classId;
        objData.count = goods.goods.valNum;
        objData.objType = TreasureSceneObjType.DROP;
        objData.positionX = goods.pos.posX;
        objData.positionY = goods.pos.posY;
        objData.positionZ = goods.pos.posZ;
        objData.EulerY = goods.pos.eulerY;
        return objData;
    }

    /// <summary>
    /// Carries a player's key-held state change by guid.
    /// </summary>
    public static InputTreasureKeyStateData GetInputTreasureKeyStateData(CysaVel.PB.TreasureKeyStateChange change)
    {
        InputTreasureKeyStateData data = new InputTreasureKeyStateData();
        data.guid = change.guid;
        data.haveKey = change.haveKey;
        return data;
    }

    /// <summary>
    /// Carries a player's attackable-state change by guid.
    /// </summary>
    public static InputTreasureBeAttackStateData GetInputTreasureBeAttackStateData(CysaVel.PB.TreasureAttackStateChange change)
    {
        InputTreasureBeAttackStateData data = new InputTreasureBeAttackStateData();
        data.guid = change.guid;
        data.canBeAttack = change.canBeAttack;
        return data;
    }

    /// <summary>
    /// Carries a player's collecting-state change by guid.
    /// </summary>
    public static InputPlayerCollectStateData GetPlayerCollectStateData(CysaVel.PB.PlayerCollectStateChange change)
    {
        InputPlayerCollectStateData data = new InputPlayerCollectStateData();
        data.guid = change.guid;
        data.isCollecting = change.isCollecting;
        return data;
    }

    /// <summary>
    /// Builds a team-dungeon copy monster; it loads the enemy and attribute tables for the last
    /// team copy before the lookup and returns the row through enemyModel.
    /// </summary>
    public static InputPlayerData GetInputPlayerData(CysaVel.PB.CopyMonster monster, out DictCopyEnemyManager.Model enemyModel)
    {
        InputPlayerData retData = new InputPlayerData();

        retData.guid = monster.guid;

        retData.heroDatas = new List<InputHeroData>();
        // The tables to load are chosen by the team manager's last copy id.
        int copyId = CysaVel.TeamManager.Instance.LastTeamCopyId;
        if (copyId.ToString() != null)
        {
            // Loads the copy-enemy table and the matching copy_enemy_ attribute table so that the
            // lookups below can find this copy's rows.
            DictCopyEnemyManager.Instance.Load(CysaVel.TeamManager.Instance.LastTeamCopyId.ToString(), null, true);
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + CysaVel.TeamManager.Instance.LastTeamCopyId.ToString(), null, false);
        }
        // The row is returned to the caller through the out parameter as well as used here.
        enemyModel = DictCopyEnemyManager.Instance.GetModel(monster.copyEnemyID);

        // A missing enemy row is logged before the template build.
        if (enemyModel == null)
        {
            LogFact.Inst().LogError("没找到 copyEnemyId = " + monster.copyEnemyID);
        }
        // Builds from the row; level, position, seed, buffs and vitals below replace the template
        // values.
        InputHeroData hero = GetInputHeroData(enemyModel);
        hero.randomSeed = monster.seed;

        retData.heroDatas.Add(hero);

        // Copy monsters run MMO_MONSTER AI.
        hero.aiClass = AIClass.MMO_MONSTER;
        hero.level = monster.level;
        hero.positionX = monster.pos.posX;
        hero.positionY = monster.pos.posY;
        hero.positionZ = monster.pos.posZ;
        hero.EulerY = monster.pos.eulerY;
        hero.randomSeed = monster.seed;
        hero.copyEnemyId = monster.copyEnemyID;
        DataUtil.SetRemoteBuffData(hero, monster.heroBuffs);

        hero.defaultDead = monster.spareHP <= 0 ? true : false;
        hero.anger = monster.spareAnger;
        hero.hp = monster.spareHP;
        hero.mp = monster.spareMp;
        // The server's maximum HP finally replaces the template's.
        hero.maxhp = new InputHeroAttribute((double)monster.maxHp);

        return retData;
    }
}
}
