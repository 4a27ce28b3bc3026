/*
 * Opens or closes the room obstacle with id copy_obstacleID according to open: 0 closes it, and
 * any other value opens it. The engine step's trigger is passed along in both cases.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;
	
	public class EngineExeObstacleAction : EngineExeAction {

		protected override bool OnActionStart(BaseTrigger trigger)
        {
            var obstacleID = int.Parse(vals["copy_obstacleID"]);
            var openStatus = int.Parse(vals["open"]);
            bool b = (openStatus == 0)? false : true;
            if (b) {
                EngineObstacle ob = SceneManager.Instance.m_battleEngine.roomData.GetObstacle(obstacleID);
                // A missing obstacle is logged and returns false, where every other path returns
                // true. The close branch below does the same.
                if (ob == null) {
                    LogFact.Inst().LogError("error! EngineExeObstacleAction open failed! cant find copy_obstacleID=" 
                                            + obstacleID);
                    return false;
                }
                // This reads engineStep, which only the engine-step overload of Init assigns.
                ob.OpenTrigger(engineStep.trigger);
            }
            else {
                EngineObstacle ob = SceneManager.Instance.m_battleEngine.roomData.GetObstacle(obstacleID);
                if (ob == null) {
                    LogFact.Inst().LogError("error! EngineExeObstacleAction close failed! cant find copy_obstacleID=" 
                                            + obstacleID);
                    return false;
                }
                ob.CloseTrigger(engineStep.trigger);
            }
            return true;
        }
    }
}
