/*
 * Transition styles: a cut, a dissolve or a wipe in four directions.
 */
namespace JaltaVan.Shared {
	public enum TypeOfTransition {
		Cut,
		Dissolve,
		WipeLeft,
		WipeRight,
		WipeUp,
		WipeDown
	}
}
