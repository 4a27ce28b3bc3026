using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Battle;
using Battle.Engine;
using CysaVel;
using CysaVel.PB;
using UnityEngine;
using Xunit;

namespace CysaVel.Tests
{
    // An arena battle as the program sets it up: the server's attack reply (seed and both sides'
    // player and hero messages) goes to ArenaManager, the scene prepares the arena room, which
    // BattleDataIniter.GetArenaBattleData builds from that reply and the tables; then the engine
    // runs it frame by frame.
    [Collection("StandInHost")]
    public class BattleTests : IDisposable
    {
        const int Striker = 1001, Dummy = 1002, Slash = 101, SlashHit = 1011, Duel = 1, Arena = 1;
        readonly string m_oldFolder = StandInHost.DataFolder;
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "battletests_" + Guid.NewGuid().ToString("N"));
        readonly DictDataManager m_dict;

        public BattleTests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "Resources", "Dict"));
            Reset.To(m_folder);
            m_dict = DictDataManager.Instance;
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
            Load(m_dict.dictCopy.GetFileName(), () => m_dict.dictCopy.Load("Dict", f => { }));
            Load(m_dict.dictScene.GetFileName(), () => m_dict.dictScene.Load("Dict", f => { }));
            Load(m_dict.dictRideQuality.GetFileName(), () => m_dict.dictRideQuality.Load("Dict", f => { }));
            Load(m_dict.dictZhenYan.GetFileName(), () => m_dict.dictZhenYan.Load("Dict", f => { }));
            Load(m_dict.dictChongXue.GetFileName(), () => m_dict.dictChongXue.Load("Dict", f => { }));
            Load(m_dict.dictXinjue.GetFileName(), () => m_dict.dictXinjue.Load("Dict", f => { }));

            // An arena fight lasts at most 90 s.
            Config(DictCommonConfigEnum.ArenaBattleTotleTime, "90");
            // The arena scene and its born points: the attackers' leader stands on the first, the
            // defenders' on the fifth (the scene's points 1 and 5, 4 apart).
            Config(DictCommonConfigEnum.ArenaBattleSceneId, Arena.ToString());
            Config(DictCommonConfigEnum.ArenaBattleBornPoints, "1|2|3|4|5");
            m_dict.dictScene.Dict[Arena] = Row(new DictScene.Model { sence_id = Arena, sence_res_id = "arena" });
            File.WriteAllText(Path.Combine(m_folder, "Resources", "Dict", "scene_point_arena.txt"), "1\tarena\t1\t-2\t0\t0\t90\n5\tarena\t5\t2\t0\t0\t270\n");
            AddHero(Striker);
            AddHero(Dummy);
            m_dict.dictHeroSkill.Dict[Slash] = Row(new DictHeroSkill.Model
            {
                id = Slash, heroId = Striker, type = (int)SkillClass.IMMEDIATE, kind = 1, weight = 1,
                cdTime = 1, beforceTime = 0.1, afterTime = 0.3, animationTime = 0.6, releaseRange = 5,
                startInsertTime = 0.5, endInstertTime = 0.6, concludeSkillId = Slash,
            });
            m_dict.dictHeroSkill.InitCache();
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
            Reset.To(m_oldFolder);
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

        void Config(DictCommonConfigEnum id, string value)
        {
            m_dict.dictCommonConfig.Dict[(int)id] = new DictCommonConfig.Model { id = (int)id, nameValue = value };
        }

        // One side of the server's attack reply: a level-1 player with one level-1 hero in the leader slot.
        static PlayerFightingObj Side(long playerId, int heroId, float hp, float attack, float defence)
        {
            HeroInfo hero = new HeroInfo();
            hero.instPlayerHeros = new InstPlayerHero { heroId = heroId, heroLevel = 1 };
            hero.heroProps = new HeroProp { hp = hp, phyAtk = attack, phyDef = defence, moveSpeed = 3, critDamage = 1.5f };
            hero.spareHP = hp;
            PlayerFightingObj side = new PlayerFightingObj();
            side.instPlayers = new InstPlayer { playerId = playerId, level = 1, nickName = "side " + playerId };
            side.instRideInfo = new InstRideInfo();
            side.heroInfos.Add(hero);
            return side;
        }

        static EngineManager NewArena(PlayerFightingObj attacker, PlayerFightingObj attacked)
        {
            // SceneManager's own Init builds the view, camera and loading objects of a live scene;
            // only its engine is made here, as Init makes it.
            SceneManager scene = new GameObject("SceneManager").AddComponent<SceneManager>();
            SceneManager.Instance = scene;
            EngineManager engine = new GameObject("EngineManager").AddComponent<EngineManager>();
            scene.m_battleEngine = engine;
            engine.Init(scene);
            // The arena info comes with the enter-arena reply, which needs a logged-in player.
            typeof(ArenaManager).GetField("m_arenaInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ArenaManager.Instance, new ArenaInfo());
            SCArenaAttack reply = new SCArenaAttack { randomSeed = 7, attackPlayerInfo = attacker, attackedPlayerInfo = attacked };
            Dictionary<int, Packet> packets = new Dictionary<int, Packet> { { (int)OpDefine.SCArenaAttack, new Packet((int)OpDefine.SCArenaAttack, reply) } };
            ArenaManager.Instance.OnSendRequestEnterPvpBattleCallBack(new ReceivedPacket(packets, null, new NetCustom()), true);
            scene.PreapareArenaBattleData();
            return engine;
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
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 50));

            Run(engine, () => false);

            // Each slash takes 250 (attack less defence) and the level-1 minimum damage, so the
            // fourth one kills, well before the 90 s limit.
            Assert.True(engine.pveOver);
            Assert.True(engine.isWin);
            Assert.True(engine.roomData.init_defenders[0].mainHero.isDead);
            Assert.False(engine.roomData.init_attackers[0].mainHero.isDead);
            Assert.InRange(engine.GetFightCostTime(), 1, 10);
        }

        // The skip runs the rest of the fight at once, but only on an engine that steps: before the start
        // event and while paused it leaves the fight as it is.
        [Fact]
        public void ASkipRunsTheFightToItsEndOnceTheEngineSteps()
        {
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 50));
            Assert.True(System.Threading.Tasks.Task.Run(() => engine.SetSkip()).Wait(5000));
            engine.StartWorking();
            engine.Pause(true);
            Assert.True(System.Threading.Tasks.Task.Run(() => engine.SetSkip()).Wait(5000));
            Assert.False(engine.pveOver);

            engine.Pause(false);
            engine.SetSkip();

            Assert.True(engine.pveOver);
            Assert.True(engine.isWin);
        }

        // A talent that moves to the dead hero and casts: on its owner's death (the pre-death trigger)
        // the dead hero is the owner itself, in its own range, so the talent's skill is cast at once.
        [Fact]
        public void AMoveToDeadTalentCastsAtTheDeadHero()
        {
            const int Last = 201;
            m_dict.dictHeroSkill.Dict[Last] = Row(new DictHeroSkill.Model
            {
                id = Last, heroId = Dummy, type = (int)SkillClass.IMMEDIATE, kind = (int)SkillKindEnum.PassiveSkill,
                cdTime = 100, startCDTime = 100, beforceTime = 0.1, afterTime = 0.3, animationTime = 0.6,
                releaseRange = 0.5, concludeSkillId = Last,
            });
            m_dict.dictHeroSkill.InitCache();
            m_dict.dictHeroSkillTrigger.Dict[1] = Row(new DictHeroSkillTrigger.Model
            {
                HSTId = 1, skillID = Last, TriggerType = (int)ExtraSkillTriggerType.PRE_DEAD, triggerRadio = 1,
                TriggerResultType = (int)ExtraTriggerResultType.MOVETO_DEAD_AND_SKILL,
            });
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 50));

            Run(engine, () => false);

            EngineHero dummy = engine.roomData.init_defenders[0].mainHero;
            Assert.True(dummy.isDead);
            Assert.True(dummy.heroSkillManager.lastCastSkillTimer > 0);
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

        // A physics shield of 600 takes the first slashes (about 251 each) until it is spent, and
        // then the dummy falls.
        [Fact]
        public void AShieldIsSpentByTheHitsItTakes()
        {
            Load(m_dict.dictHeroSkillReleaseBuff.GetFileName(), () => m_dict.dictHeroSkillReleaseBuff.Load("Dict", f => { }));
            m_dict.dictHeroSkillReleaseBuff.Dict[1] = Row(new DictHeroSkillReleaseBuff.Model
            {
                id = 1, buffClass = (int)BufferClassId.HANDLE_BEHIT_BUFFER, factorType = (int)BufferInfluenceType.PHYSICS_SHIELD,
                defaultFactor = 600, defaultTime = 100,
            });
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 50));
            EngineHero dummy = engine.roomData.init_defenders[0].mainHero;
            EngineBuff shield = BufferFactory.CreateBuffer(BufferClassId.HANDLE_BEHIT_BUFFER);
            shield.InitData(engine, 1, 1);
            EngineExportOnceData onceData = engine.engineOnceDataUtil.CreateOnceData(dummy, shield);
            shield.LoadBuffer(dummy, dummy, ref onceData);

            Run(engine, () => false);

            Assert.True(dummy.isDead);
        }

        // Buff rows of the class that acts when its holder is hit: the kind and its capacity.
        void BehitBuff(int id, BufferInfluenceType kind, double capacity)
        {
            m_dict.dictHeroSkillReleaseBuff.Dict[id] = Row(new DictHeroSkillReleaseBuff.Model
            {
                id = id, buffClass = (int)BufferClassId.HANDLE_BEHIT_BUFFER, factorType = (int)kind,
                defaultFactor = capacity, defaultTime = 100,
            });
        }

        static void Hold(EngineManager engine, EngineHero hero, int buffId)
        {
            EngineBuff buff = BufferFactory.CreateBuffer(BufferClassId.HANDLE_BEHIT_BUFFER);
            buff.InitData(engine, buffId, 1);
            EngineExportOnceData onceData = engine.engineOnceDataUtil.CreateOnceData(hero, buff);
            buff.LoadBuffer(hero, hero, ref onceData);
        }

        // A reflect buff that sends physical hits back as bounce damage: the striker's physics
        // shield does not take the 100 reflected, which reach its hp.
        [Fact]
        public void AReflectedHitKeepsItsReflectType()
        {
            Load(m_dict.dictHeroSkillReleaseBuff.GetFileName(), () => m_dict.dictHeroSkillReleaseBuff.Load("Dict", f => { }));
            BehitBuff(1, BufferInfluenceType.PHYSICS_SHIELD, 600);
            BehitBuff(2, BufferInfluenceType.BOUNCE_PB, 100);
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 50));
            HeroAttribute striker = engine.roomData.init_attackers[0].mainHero.heroAttribtueManager;
            HeroAttribute dummy = engine.roomData.init_defenders[0].mainHero.heroAttribtueManager;
            Hold(engine, engine.roomData.init_attackers[0].mainHero, 1);
            Hold(engine, engine.roomData.init_defenders[0].mainHero, 2);

            Run(engine, () => dummy.hp < 1000);

            Assert.Equal(900, striker.hp, 0);
        }

        // A hit that a buff sends back names the striker as its attacker: the striker's own reflect
        // and damage-return buffs do not answer it on the striker itself, over and over, so the
        // striker takes the 100 reflected and the fight goes on.
        [Fact]
        public void AnAnswerToAHitIsNotAnsweredByItsOwnTarget()
        {
            Load(m_dict.dictHeroSkillReleaseBuff.GetFileName(), () => m_dict.dictHeroSkillReleaseBuff.Load("Dict", f => { }));
            BehitBuff(1, BufferInfluenceType.BOUNCE_PP, 600);
            BehitBuff(2, BufferInfluenceType.SIMPLE_BEHARM, 0.5);
            BehitBuff(3, BufferInfluenceType.BOUNCE_PP, 100);
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 200, 50));
            HeroAttribute striker = engine.roomData.init_attackers[0].mainHero.heroAttribtueManager;
            HeroAttribute dummy = engine.roomData.init_defenders[0].mainHero.heroAttribtueManager;
            Hold(engine, engine.roomData.init_attackers[0].mainHero, 1);
            Hold(engine, engine.roomData.init_attackers[0].mainHero, 2);
            Hold(engine, engine.roomData.init_defenders[0].mainHero, 3);

            Run(engine, () => dummy.hp < 1000);

            Assert.Equal(900, striker.hp, 0);
        }

        // The damage-return buff answers a magic slash with the striker's magic attack times its
        // value less the striker's magic defence: 100 * 0.5 - 10.
        [Fact]
        public void ADamageReturnBuffAnswersAMagicHitFromTheMagicStats()
        {
            Load(m_dict.dictHeroSkillReleaseBuff.GetFileName(), () => m_dict.dictHeroSkillReleaseBuff.Load("Dict", f => { }));
            BehitBuff(1, BufferInfluenceType.SIMPLE_BEHARM, 0.5);
            m_dict.dictHeroSkillRelease.Dict[SlashHit].exportType = (int)AttackType.MAG;
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 0));
            HeroAttribute striker = engine.roomData.init_attackers[0].mainHero.heroAttribtueManager;
            striker.attackMagic.ResetBaseVal(100);
            striker.defenseMagic.ResetBaseVal(10);
            Hold(engine, engine.roomData.init_defenders[0].mainHero, 1);

            Run(engine, () => striker.hp < 1000);

            Assert.Equal(960, striker.hp, 0);
        }

        double FirstHitDamage(bool ignoreDefence)
        {
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 500));
            if (ignoreDefence)
                engine.roomData.init_attackers[0].mainHero.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.UseSkillNoDefenceRate, 1);
            HeroAttribute target = engine.roomData.init_defenders[0].mainHero.heroAttribtueManager;

            Run(engine, () => target.hp < 1000);

            return 1000 - target.hp;
        }

        // A parried hit loses the target's parry share of its damage, minimum damage included.
        [Fact]
        public void AParriedHitDealsItsDamageLessTheParryShare()
        {
            double minDamage = 1 * 0.0012 - 1 * 0.03 + 1 + 2;
            EngineManager engine = NewArena(Side(1, Striker, 1000, 300, 0), Side(2, Dummy, 1000, 0, 0));
            HeroAttribute target = engine.roomData.init_defenders[0].mainHero.heroAttribtueManager;
            target.withStood.ResetBaseVal(1);
            target.withStoodSubDamageRadio.ResetBaseVal(0.5);

            Run(engine, () => target.hp < 1000);

            Assert.Equal((300 + minDamage) * 0.5, 1000 - target.hp, 0);
        }
    }
}
