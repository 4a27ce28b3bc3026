/*
 * Pathfinding enums for heuristics, connection kinds, graph debug views, path logging, path
 * completion results and path lifecycle states, plus callbacks over triangle-mesh nodes. The
 * Cancelable delegate returns a bool, unlike the void callback.
 */
using UnityEngine;
using Pathfinding.Serialization;

namespace Pathfinding {
	public enum Heuristic {
		Manhattan,
		DiagonalManhattan,
		Euclidean,
		None
	}

	public enum ConnectionType {
		Connection,
		ModifyNode
	}

	public enum GraphDebugMode {
		Areas,
		G,
		H,
		F,
		Penalty,
		Connections,
		Tags
	}

	public enum PathLog {
		None = 0,
		Normal = 1,
		Heavy = 2,
		InGame = 3,
		OnlyErrors = 4
	}

	public enum PathCompleteState {
		NotCalculated = 0,
		Error = 1,
		Complete = 2,
		Partial = 3
	}

	public enum PathState {
		Created = 0,
		PathQueue = 1,
		Processing = 2,
		ReturnQueue = 3,
		Returned = 4
	}

	public delegate void GraphNodeDelegate (TriangleMeshNode node);
	public delegate bool GraphNodeDelegateCancelable (TriangleMeshNode node);
}
