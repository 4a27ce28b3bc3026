/*
 * Builds and runs a summoned unit. InitData loads the summon table row and the input data for its
 * player. Clone then creates a fresh player and hero that copy the source hero's attributes, scale
 * and follow index. SummonBorn puts that player into the battle at the effect position with AI
 * active, starts a timer of the row's liftTime that kills the summoned hero when it fires, and
 * registers the summon with its source hero. OnDead cancels that timer and undoes the registration
 * and the battle entry.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class EngineSummon
    {
        public EngineHero source;
        public EngineHero target;
        public EnginePlayer summonPlayer;
        public EngineManager manager;
        DictHeroSkillReleaseSummon.Model modelData;
        public TimeEnentHandler lifeEvent;
        public int level;
        InputData.InputPlayerData summonPlayerData;

        public void InitData(EngineHero owner, int summon_id, int level)
        {
            source = owner;
            manager = owner.manager;
            modelData = manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseSummon.GetModel(summon_id);
            this.level = level;
            summonPlayerData = DataUtil.GetInputHeroData(modelData, owner.player, owner);
        }

        public void SummonBorn(Vector3 effectPos, ref EngineExportOnceData onceData,EngineHero target)
        {
            this.target = target;
            manager.roomData.PlayerEnterBattle(summonPlayer);
            summonPlayer.mainHero.initLocalPosition = effectPos;
            summonPlayer.mainHero.initForward = Vector3.forward;
            summonPlayer.mainHero.LocalPosition = effectPos;
            summonPlayer.mainHero.Forward = Vector3.forward;
            summonPlayer.mainHero.ReadyAndActiveAIWithComponents();
            lifeEvent = manager.timeEventManager.CreateEvent(SummonTimeDead, modelData.liftTime);
            source.AddSummon(this, ref onceData);
        }

        public void OnDead(ref EngineExportOnceData onceData)
        {
            // Deleting the life timer first keeps SummonTimeDead from firing later for a summon
            // that has already died.
            manager.timeEventManager.Delete(lifeEvent);
            SummonDead(ref onceData);
        }

        private void SummonTimeDead()
        {
            // The timer path has no caller-supplied onceData, so it makes one, kills the hero and
            // pushes the result itself.
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(this);
            summonPlayer.mainHero.Dead(ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
        }

        private void SummonDead(ref EngineExportOnceData onceData)
        {
            source.DeleteSummon(this, ref onceData);
            manager.roomData.PlayerExitBattle(summonPlayer);
        }

        public virtual EngineSummon Clone()
        {
            var newSummon = this.MemberwiseClone() as EngineSummon;
            newSummon.summonPlayer = new EnginePlayer(this.manager);
            // A new unique id from the manager is written into the player data before each clone's
            // player is initialised, so clones do not reuse one id.
            summonPlayerData.guid = this.manager.GetUniquedId;
            newSummon.summonPlayer.InitData(summonPlayerData,1);
            newSummon.summonPlayer.mainHero.heroAttribtueManager.CopyAttributeData(source.heroAttribtueManager);
            newSummon.summonPlayer.mainHero.scale.ResetBaseVal(source.scale.value);
            newSummon.summonPlayer.mainHero.followIndex = source.followIndex;
            // The back link lets the new hero reach the summon that owns it.
            newSummon.summonPlayer.mainHero.ownerSummon = newSummon;
            return newSummon;
        }
    }
}
