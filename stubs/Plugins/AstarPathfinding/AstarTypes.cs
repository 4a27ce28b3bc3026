// Stand-in for the two A* Pathfinding types that the project's partial copy of that plug-in
// (002_CysaVel/src/Pathfinding) names in its raycast interface and node delegates; nothing calls
// their members, so they carry none.
namespace Pathfinding
{
    public class TriangleMeshNode { }

    public struct GraphHitInfo { }
}
