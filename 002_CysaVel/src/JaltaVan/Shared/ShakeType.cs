/*
 * Shake kinds: none, position, rotation or both.
 */
namespace JaltaVan.Shared {
	public enum ShakeType {
		None,
		Position,
		Rotation,
		Both
	}
}
