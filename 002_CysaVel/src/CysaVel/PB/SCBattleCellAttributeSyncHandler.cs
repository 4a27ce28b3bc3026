/*
 * Applies server attribute snapshots to battle engine players. For each entry it finds the player
 * by guid and overwrites current hp, mp and anger. When heroProp is present, it also resets the
 * base values of max hp, max mp and move speed. The result is the base Execute value of 1.
 */
namespace CysaVel.PB
{
    using Battle.Engine;
    using System.Collections.Generic;
    using UnityEngine;

    public class SCBattleCellAttributeSyncHandler : Ipacket
    {
        // Methods
        public SCBattleCellAttributeSyncHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCBattleCellAttributeSync package = ipacket as SCBattleCellAttributeSync;
            using (List<BattleCellAttributeSync>.Enumerator enumerator = package.battleCellAttributeSync.GetEnumerator())
            {
                BattleCellAttributeSync sync;
                while (enumerator.MoveNext())
                {
                    sync = enumerator.Current;
                    EnginePlayer playerByGuid = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(sync.guid);
                    // Guids the battle engine does not know are skipped without any effect.
                    if (playerByGuid == null)
                    {
                        continue;
                    }
                    playerByGuid.mainHero.heroAttribtueManager.hp = sync.spareHP;
                    playerByGuid.mainHero.heroAttribtueManager.mp = sync.spareMP;
                    playerByGuid.mainHero.heroAttribtueManager.anger = sync.spareAnger;
                    // Without heroProp, only the current values change; the max and speed bases
                    // keep their previous values.
                    if (sync.heroProp != null)
                    {
                        // Only the local player, with a detailed maxHp block, gets the four-part
                        // base reset. Every other player, and the local player without that block,
                        // gets the flat hp value.
                        if (playerByGuid.playerID == NetManager.Instance.playerID)
                        {
                            if (sync.heroProp.maxHp != null)
                            {
                                playerByGuid.mainHero.heroAttribtueManager.maxHp.ResetBaseVal((double) sync.heroProp.maxHp.baseHp, (double) sync.heroProp.maxHp.basePercent, (double) sync.heroProp.maxHp.baseRide, (double) sync.heroProp.maxHp.baseIncrement);
                            }
                            else
                            {
                                playerByGuid.mainHero.heroAttribtueManager.maxHp.ResetBaseVal((double) sync.heroProp.hp);
                            }
                        }
                        else
                        {
                            playerByGuid.mainHero.heroAttribtueManager.maxHp.ResetBaseVal((double) sync.heroProp.hp);
                        }
                        // Max mp and move speed are always reset from heroProp, whichever maxHp
                        // branch ran.
                        playerByGuid.mainHero.heroAttribtueManager.maxMp.ResetBaseVal((double) sync.heroProp.mp);
                        playerByGuid.mainHero.heroAttribtueManager.moveSpeed.ResetBaseVal((double) sync.heroProp.moveSpeed);
                    }
                }
            }
            return base.Execute(ipacket);
        }
    }
}
