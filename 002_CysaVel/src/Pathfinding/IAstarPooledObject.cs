using System.Runtime.CompilerServices;

namespace Pathfinding {
	/// <summary>
	/// Implemented by objects that can be handed back to a pool and reused.
	/// </summary>
	public interface IAstarPooledObject {
		/** Called when this pooled object enters the pool.
		 * Can be used to reset variables and return other pooled objects
		 * it is currently using.
		 */
		void OnEnterPool ();
	}
}
