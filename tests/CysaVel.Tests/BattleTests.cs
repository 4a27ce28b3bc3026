using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Battle;
using Battle.Engine;
using Battle.Engine.InputData;
using UnityEngine;
using Xunit;

namespace CysaVel.Tests
{
    // A battle in the engine alone: two one-hero sides made here, set up the way EngineManager sets up
    // a room (table data, exporter, battle type, EngineRoom.Init), then run frame by frame.
    [Collection("StandInHost")]
    public class BattleTests : IDisposable
    {
        const int Striker = 1001, Dummy = 1002, Slash = 101, SlashHit = 1011, Duel = 1;
        readonly string m_oldFolder = StandInHost.DataFolder;
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "battletests_" + Guid.NewGuid().ToString("N"));
        readonly DictDataManager m_dict = DictDataManager.Instance;

        public BattleTests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "Resources", "Dict"));
            StandInHost.DataFolder = m_folder;
            // The tables start empty; the rows the battle reads are added below.
            Load(m_dict.dictCommonConfig.GetFileName(), () => m_dict.dictCommonConfig.Load("Dict", f => { }));
            Load(m_dict.dictHero.GetFileName(), () => m_dict.dictHero.Load("Dict", f => { }));
            Load(m_dict.dictHeroSkill.GetFileName(), () => m_dict.dictHeroSkill.Load("Dict", f => { }));
            Load(m_dict.dictHeroSkillRelease.GetFileName(), () => m_dict.dictHeroSkillRelease.Load("Dict", f => { }));
            Load(m_dict.dictHeroSkillMove.GetFileName(), () => m_dict.dictHeroSkillMove.Load("Dict", f => { }));
            Load(m_dict.dictHeroSkillTrigger.GetFileName(), () => m_dict.dictHeroSkillTrigger.Load("Dict", f => { }));
            Load(m_dict.dictHeroAnimation.GetFileName(), () => m_dict.dictHeroAnimation.Load("Dict", f => { }));
            Load(m_dict.dictSceneSafeArea.GetFileName(), () => m_dict.dictSceneSafeArea.Load("Dict", f => { }));
            Load(m_dict.dictBattleConfig.GetFileName(), () => m_dict.dictBattleConfig.Load("Dict", f => { }));
            Load(m_dict.dictCommoneBehaviourCollection.GetFileName(), () => m_dict.dictCommoneBehaviourCollection.Load("Dict", f => { }));
            Load(m_dict.dictCommoneBehaviour.GetFileName(), () => m_dict.dictCommoneBehaviour.Load("Dict", f => { }));
            Load(m_dict.dictCommoneBehaviourCollectionCondition.GetFileName(), () => m_dict.dictCommoneBehaviourCollectionCondition.Load("Dict", f => { }));

            // An arena fight lasts at most 90 s.
            m_dict.dictCommonConfig.Dict[(int)DictCommonConfigEnum.ArenaBattleTotleTime] = new DictCommonConfig.Model { id = (int)DictCommonConfigEnum.ArenaBattleTotleTime, nameValue = "90" };
            AddHero(Striker);
            AddHero(Dummy);
            m_dict.dictHeroSkill.Dict[Slash] = Row(new DictHeroSkill.Model
            {
                id = Slash, heroId = Striker, type = (int)SkillClass.IMMEDIATE, kind = 1, weight = 1,
                cdTime = 1, beforceTime = 0.1, afterTime = 0.3, animationTime = 0.6, releaseRange = 5,
                startInsertTime = 0.5, endInstertTime = 0.6, concludeSkillId = Slash,
            });
            // One hit at 0.2 s on the enemies within 5 of the caster: 100% of attack less defence.
            m_dict.dictHeroSkillRelease.Dict[SlashHit] = Row(new DictHeroSkillRelease.Model
            {
                id = SlashHit, skillId = Slash, releasetime = 0.2, effectRangeType = (int)ReleaseRangeType.Circle,
                effectRangeParam = new List<double> { 5, 360 }, exportType = (int)AttackType.PHY, defaultFactorNumber = 1,
                selectTargetObjType = (int)TargetType.ENERMY, beHitAnimationName = new List<string> { "hit" },
            });
            // Duel heroes take their behaviours from battle config 2: always run the attack behaviour.
            m_dict.dictBattleConfig.Dict[2] = new DictBattleConfig.Model { id = 2, nameValue = Duel.ToString() };
            m_dict.dictCommoneBehaviourCollection.Dict[Duel] = new DictCommoneBehaviourCollection.Model
            {
                id = Duel, priority = 1, commonBehaviourIDs = new List<int> { Duel }, exchangeConditionID = Duel,
            };
            m_dict.dictCommoneBehaviour.Dict[Duel] = new DictCommoneBehaviour.Model
            {
                id = Duel, behaviorName = "HB_RequestAttack", priority = 1, beParams = new List<string>(),
            };
            m_dict.dictCommoneBehaviourCollectionCondition.Dict[Duel] = new DictCommoneBehaviourCollectionCondition.Model
            {
                id = Duel, exchangeBehaviorCollectionName = "infiniteTrue", beParams = new List<string>(),
            };
        }

        public void Dispose()
        {
            StandInHost.DataFolder = m_oldFolder;
            Directory.Delete(m_folder, true);
        }

        void Load(string fileName, Action load)
        {
            File.WriteAllText(Path.Combine(m_folder, "Resources", "Dict", fileName), "");
            load();
        }

        // A row as the table reader makes it: list columns left blank read as empty lists.
        static T Row<T>(T model)
        {
            foreach (FieldInfo field in typeof(T).GetFields())
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(model) == null)
                    field.SetValue(model, Activator.CreateInstance(field.FieldType));
            return model;
        }

        void AddHero(int id)
        {
            m_dict.dictHeroAnimation.Dict[id] = new DictHeroAnimation.Model { id = id, resName = "hero" + id, animName = "hit", animLength = 0.3f };
            m_dict.dictHero.Dict[id] = Row(new DictHero.Model { id = id, resoureName = "hero" + id, careerId = 1, radius = 0.5f, height = 2, speed = 3, sceneSpeed = 3 });
        }

        static InputHeroData Hero(int heroId, CampType camp, double x, double hp, double attack, double defence, int skill)
        {
            InputHeroData hero = new InputHeroData();
            hero.heroId = heroId;
            hero.level = 1;
            hero.randomSeed = heroId;
            hero.positionX = x;
            hero.EulerY = x < 0 ? 90 : 270;
            hero.logicCampType = camp;
            hero.objType = ObjType.MONSTER;
            hero.aiClass = AIClass.PVP;
            hero.hp = hp;
            hero.maxhp = new InputHeroAttribute(hp);
            hero.attackPhy = new InputHeroAttribute(attack);
            hero.attackMagic = new InputHeroAttribute(0);
            hero.phyDef = new InputHeroAttribute(defence);
            hero.magDef = new InputHeroAttribute(0);
            hero.moveSpeed = 3;
            hero.critFactor = 1.5;
            hero.heroDictSkills = new List<DictHeroSkill.Model>();
            if (skill != 0)
                hero.heroDictSkills.Add(DictDataManager.Instance.dictHeroSkill.GetModel(skill));
            hero.concludeSkillData = new Dictionary<int, InputSkillData>();
            hero.skillPos = new Dictionary<int, int>();
            hero.heroTeamPos = HeroTeamPos.TEAM_LEADER;
            return hero;
        }

        static InputPlayerData Side(long guid, InputHeroData hero)
        {
            InputPlayerData player = new InputPlayerData();
            player.guid = guid;
            player.playerId = -1;
            player.level = 1;
            player.playerName = "side " + guid;
            player.heroDatas = new List<InputHeroData> { hero };
            return player;
        }

        // The arena room of the engine: the side that has no hero left loses.
        static EngineManager NewArena(InputRoomData room)
        {
            SceneManager scene = new GameObject("SceneManager").AddComponent<SceneManager>();
            scene.sceneType = SceneType.PVE;
            scene.battleType = DictBattleTypeEnum.Arena;
            SceneManager.Instance = scene;
            // An arena fight that the server does not check, as the arena reply leaves it.
            typeof(ArenaManager).GetField("m_arenaInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ArenaManager.Instance, new ArenaInfo());
            ArenaManager.Instance.CurArenaInfo.BattleInfo = new ArenaBattleInfo(ArenaBattleInfoEnum.ARENA);
            EngineManager engine = new GameObject("EngineManager").AddComponent<EngineManager>();
            scene.m_battleEngine = engine;
            engine.Init(scene);
            typeof(EngineManager).GetMethod("SetData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(engine, new object[] { room });
            return engine;
        }

        static InputRoomData Room(InputHeroData attacker, InputHeroData defender)
        {
            InputRoomData room = new InputRoomData();
            room.senceID = 1;
            room.attacker = new List<InputPlayerData> { Side(1, attacker) };
            room.defender = new List<InputPlayerData> { Side(2, defender) };
            room.obstacles = new List<InputObstacleData>();
            return room;
        }

        // Runs the room frame by frame, 50 ms a frame, until the battle is over or 60 s have passed.
        static void Run(EngineManager engine, Func<bool> until)
        {
            engine.StartWorking();
            for (int frame = 0; frame < 1200 && !engine.pveOver && !until(); frame++)
                engine.OrderUpdate(0.05f);
        }

        [Fact]
        public void ArenaBattleRunsUntilOneSideIsDead()
        {
            InputHeroData striker = Hero(Striker, CampType.THE_LONE_RANGER, -2, 1000, 300, 0, Slash);
            InputHeroData dummy = Hero(Dummy, CampType.LIANG, 2, 1000, 0, 50, 0);
            EngineManager engine = NewArena(Room(striker, dummy));

            Run(engine, () => false);

            // Each slash takes 250 (attack less defence) and the level-1 minimum damage, so the
            // fourth one kills, well before the 90 s limit.
            Assert.True(engine.pveOver);
            Assert.True(engine.isWin);
            Assert.True(engine.roomData.init_defenders[0].mainHero.isDead);
            Assert.False(engine.roomData.init_attackers[0].mainHero.isDead);
            Assert.InRange(engine.GetFightCostTime(), 1, 10);
        }

        // Defence above attack leaves a base damage of 1; an ignore-defence roll instead deals the
        // whole attack. Both add the minimum damage of a level-1 hero.
        [Fact]
        public void IgnoreDefenceRollDealsTheWholeAttack()
        {
            double minDamage = 1 * 0.0012 - 1 * 0.03 + 1 + 2;
            Assert.Equal(1 + minDamage, FirstHitDamage(false), 0);
            Assert.Equal(300 + minDamage, FirstHitDamage(true), 0);
        }

        double FirstHitDamage(bool ignoreDefence)
        {
            InputHeroData striker = Hero(Striker, CampType.THE_LONE_RANGER, -2, 1000, 300, 0, Slash);
            InputHeroData dummy = Hero(Dummy, CampType.LIANG, 2, 1000, 0, 500, 0);
            EngineManager engine = NewArena(Room(striker, dummy));
            if (ignoreDefence)
                engine.roomData.init_attackers[0].mainHero.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.UseSkillNoDefenceRate, 1);
            HeroAttribute target = engine.roomData.init_defenders[0].mainHero.heroAttribtueManager;

            Run(engine, () => target.hp < 1000);

            return 1000 - target.hp;
        }
    }
}
