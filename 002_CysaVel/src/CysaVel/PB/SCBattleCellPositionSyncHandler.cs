/*
 * Snaps battle players to positions sent by the server. For each entry found by guid, it builds a
 * target from the server x and z, drops any pending Move command, then sets the position and
 * facing. After the loop it sends a team status change event and runs the follow-leader check
 * once. The result is 1.
 */
namespace CysaVel.PB
{
    using Battle.Engine;
    using System.Collections.Generic;
    using UnityEngine;

    public class SCBattleCellPositionSyncHandler : Ipacket
    {
        // Methods
        public SCBattleCellPositionSyncHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCBattleCellPositionSync sync = ipacket as SCBattleCellPositionSync;
            using (List<BattleCellPositionSync>.Enumerator enumerator = sync.battleCellAttributeSync.GetEnumerator())
            {
                BattleCellPositionSync cellSync;
                while (enumerator.MoveNext())
                {
                    cellSync = enumerator.Current;
                    EnginePlayer playerByGuid = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(cellSync.guid);
                    if (playerByGuid == null)
                    {
                        continue;
                    }
                    // Height comes from the hero's current position; the server supplies only x
                    // and z.
                    Vector3 pos = new Vector3(cellSync.syncPos.posX, playerByGuid.mainHero.LocalPosition.y, cellSync.syncPos.posZ);
                    Vector3 validPos = Vector3.zero;
                    // Move-collision validation is tried first, and PositionValidate fills
                    // validPos when that fails.
                    if (!CommonUtil.PositionOnMoveCollideValidate(pos, out validPos))
                    {
                        CommonUtil.PositionValidate(pos, out validPos);
                    }
                    // A pending Move command is removed before the position is overwritten.
                    playerByGuid.mainHero.heroInterface.DeleteCommond(CommonType.Move);
                    playerByGuid.mainHero.LocalPosition = validPos;
                    // Facing is rebuilt from the server's eulerY angle through
                    // CommonUtil.EulerTVector.
                    playerByGuid.mainHero.Forward = CommonUtil.EulerTVector(cellSync.syncPos.eulerY);
                }
            }
            // This runs once per packet, even when the list is empty.
            SceneEvent msg = new SceneEvent_GrowTogic_TeamStatusChange();
            SceneEventManager.SendEvent(msg);
            TeamManager.Instance.OnFollowLeaderInSameSceneAndLine();
            return base.Execute(ipacket);
        }
    }
}
