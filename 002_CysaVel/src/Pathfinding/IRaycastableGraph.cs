/*
 * Line-cast contract for graphs; each overload adds one argument: a node hint, then an out hit
 * result, then a list for traced nodes.
 */
using UnityEngine;

namespace Pathfinding {
	public interface IRaycastableGraph {
		bool Linecast (Vector3 start, Vector3 end);

		bool Linecast (Vector3 start, Vector3 end, TriangleMeshNode hint);

		bool Linecast (Vector3 start, Vector3 end, TriangleMeshNode hint, out GraphHitInfo hit);

		bool Linecast (Vector3 start, Vector3 end, TriangleMeshNode hint, out GraphHitInfo hit, System.Collections.Generic.List<TriangleMeshNode> trace);
	}
}
