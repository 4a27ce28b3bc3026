/*
 * Contract for an initialization context that reports whether its setup has completed.
 */
using JaltaVan;
using JaltaVan.Shared;

namespace JaltaVan.Initialization {
	public interface IInitializationContext {
		bool IsContextSetupComplete();
	}	
}
