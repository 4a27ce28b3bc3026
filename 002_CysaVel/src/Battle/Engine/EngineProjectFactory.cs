/*
 * Maps a ProjectCurveType to a new projector. LINE, BEND and STRETCH each get their own class, and
 * any other value falls back to a straight-line projector.
 */
namespace Battle.Engine
{ public class EngineProjectFactory
    {
        public static EngineSkillProjector CreateProject(ProjectCurveType type)
        {
            switch (type)
            {
                case ProjectCurveType.LINE:
                    return new EngineLineProjecter();
                case ProjectCurveType.BEND:
                        return new EngineCurveProjector();
                case ProjectCurveType.STRETCH:
                    return new EngineStretchProjector();
            }
            return new EngineLineProjecter();
        }
    }
}
