/*
 * Zip option enum whose single member, Always, has value 0.
 */
namespace Pathfinding.Serialization.Zip {
	public enum ZipOption {
		Always
	}
}
