/*
 * Builds move, skill start, horse riding and player info requests and passes each one to
 * MainSocketController.Instance.Send with its matching OpDefine code. Each method fills a new
 * message from the hero's current state, sends it at once and returns nothing. Only the move
 * sender keeps state: the last target position and send time, in static fields shared by every
 * caller.
 */
using UnityEngine;
using Battle;
using Battle.Engine;
using CysaVel;
using CysaVel.PB;


namespace Battle.Engine
{
    public class SceneNetSendManager
    {

        /// <summary>
        /// Holds the target from the last SendCSSceneMoveOperate call. It is set before the message
        /// is built, so it changes even if Send throws.
        /// </summary>
        public static Vector3 lastSendPos = Vector3.zero;
        /// <summary>
        /// Holds the frame start server UTC time of the last move send. It stays 0 until the first
        /// send.
        /// </summary>
        public static long lastSendMillSecondTime = 0;

        public static void SendCSSceneMoveOperate(EngineHero hero, Vector3 targetPos)
        {
            // This one timestamp is used for the stored time, the message time and the move start
            // time, so all three match within a call.
            long nowServerUtcTime = SceneManager.Instance.FrameStartServerUtcTime;
            lastSendPos = targetPos;
            lastSendMillSecondTime = nowServerUtcTime;
            CSSceneMoveOperate op = new CSSceneMoveOperate();
            op.move = new CysaVel.PB.MoveOperate();
            op.move.guid = hero.player.objGuid;
            op.move.nextPosX = targetPos.x;
            op.move.nextPosZ = targetPos.z;
            // The move direction comes from logicTargetDir and the facing from Forward. Only x and
            // z are sent.
            op.move.moveDirx = hero.logicTargetDir.x;
            op.move.moveDirz = hero.logicTargetDir.z;
            op.move.targetDirx = hero.Forward.x;
            op.move.targetDirz = hero.Forward.z;
            op.move.time = nowServerUtcTime;
            op.move.moveStartTime = nowServerUtcTime;
			MainSocketController.Instance.Send(OpDefine.CSSceneMoveOperate, op);
        }


		public static void SendCSHeroStartSkillOperation(EngineHero hero, int skillId, long startTime, EngineHero conditionTarget)
        {
            CSScenePlayerHeroStartSkillOperation op = new CSScenePlayerHeroStartSkillOperation();
            op.skillOperation = new PlayerHeroStartSkillOperation();
            op.skillOperation.guid = hero.player.objGuid;
			if(conditionTarget != null)
			{
				op.skillOperation.lockEnemyGuid = conditionTarget.player.objGuid;
			}
			else
			{
				// -1 tells the receiver that no enemy is locked.
				op.skillOperation.lockEnemyGuid = -1;
			}
            op.skillOperation.skillId = skillId;
            op.skillOperation.seedTime = hero.randomSeed;
            op.skillOperation.skillStartTime = startTime;
            op.skillOperation.scenePosition = new ScenePosition();
            op.skillOperation.scenePosition.posX = hero.LocalPosition.x;
			op.skillOperation.scenePosition.posZ = hero.LocalPosition.z;
			// Turns the forward vector into a yaw in degrees. Atan2(x, z) gives 0 for (0,0,1) and
			// 90 for (1,0,0).
			op.skillOperation.scenePosition.eulerY = Mathf.Atan2(hero.Forward.x, hero.Forward.z) * Mathf.Rad2Deg;

			MainSocketController.Instance.Send(OpDefine.CSScenePlayerHeroStartSkillOperation, op);
        }
		
		public static void SendCSHeroRideOperation(EngineHero hero , bool ride)
        {
			CSSceneRideHorseOperate o = new CSSceneRideHorseOperate();
            o.operate = new RideHorseOperate();
            o.operate.guid = hero.player.objGuid;
			o.operate.horseId = hero.heroRideManager.ResId;
			// The bool goes out as an int: 1 means ride and 0 means dismount.
			o.operate.rideOrNot = ride ? 1 : 0;
			MainSocketController.Instance.Send(OpDefine.CSSceneRideHorseOperate, o);
			// 骑乘操作
        }

        public static void SendCSRequestPlayerData(long guid, float time)
        {
            CSGetScenePlayerInfo op = new CSGetScenePlayerInfo();
            op.guid = guid;
            MainSocketController.Instance.Send(OpDefine.CSGetScenePlayerInfo, op);
        }
    }
}
