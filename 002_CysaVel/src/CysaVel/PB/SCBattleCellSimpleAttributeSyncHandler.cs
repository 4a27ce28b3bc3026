/*
 * Flat attribute sync. For each entry found by guid, it sets current hp, mp and anger, and resets
 * the max hp, max mp and move speed bases straight from the entry's fields. Unlike the full sync,
 * it makes no local-player distinction. The result is 1.
 */
namespace CysaVel.PB
{
    public class SCBattleCellSimpleAttributeSyncHandler : Ipacket
    {
        // Methods
        public SCBattleCellSimpleAttributeSyncHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCBattleCellSimpleAttributeSync sync = ipacket as SCBattleCellSimpleAttributeSync;
            using (var enumerator = sync.battleCellSimpleAttributeSync.GetEnumerator())
            {
                BattleCellSimpleAttributeSync cellSync;
                while (enumerator.MoveNext())
                {
                    cellSync = enumerator.Current;
                    var playerByGuid = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(cellSync.guid);
                    if (playerByGuid == null)
                    {
                        // Unknown guids are skipped.
                        continue;
                    }
                    playerByGuid.mainHero.heroAttribtueManager.hp = cellSync.spareHP;
                    playerByGuid.mainHero.heroAttribtueManager.mp = cellSync.spareMP;
                    playerByGuid.mainHero.heroAttribtueManager.anger = cellSync.spareAnger;
                    playerByGuid.mainHero.heroAttribtueManager.maxHp.ResetBaseVal((double) cellSync.maxHp);
                    playerByGuid.mainHero.heroAttribtueManager.maxMp.ResetBaseVal((double) cellSync.maxMp);
                    playerByGuid.mainHero.heroAttribtueManager.moveSpeed.ResetBaseVal((double) cellSync.moveSpeed);
                }
            }
            return base.Execute(ipacket);
        }
    }
}
