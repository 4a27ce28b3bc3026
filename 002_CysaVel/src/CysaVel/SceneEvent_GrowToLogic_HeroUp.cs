/*
 * Scene event tagged SceneEvent_GrowToLogic_HeroUp that carries a hero id and a level.
 */
namespace CysaVel
{
    public class SceneEvent_GrowToLogic_HeroUp : SceneEvent
    {
        public int heroId;
        public int heroLv;

        public SceneEvent_GrowToLogic_HeroUp()
            : base(Type.SceneEvent_GrowToLogic_HeroUp)
        {

        }
    }
}
