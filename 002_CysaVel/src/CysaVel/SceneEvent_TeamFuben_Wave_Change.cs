/*
 * Scene event tagged SEvet_TeamFuben_Wave_Change that carries a copy id with the current and total
 * wave counts.
 */
namespace CysaVel
{
    public class SceneEvent_TeamFuben_Wave_Change : SceneEvent
    {
        public int copyId;
        public int curWave;
        public int totalWave;

        public SceneEvent_TeamFuben_Wave_Change() : base(SceneEvent.Type.SEvet_TeamFuben_Wave_Change)
        {
            
        }
    }
}
