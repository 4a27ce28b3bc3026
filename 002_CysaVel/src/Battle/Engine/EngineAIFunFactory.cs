/*
 * Maps an AI function type string to an instance; only the two position-accord types get
 * subclasses, and every other string gets the base EngineAIFun.
 */
using CysaVel;
namespace Battle.Engine
{
	public class EngineAIFunFactory
	{
		public static EngineAIFun GetAIEngineAIFun (string ai_fun_type)
		{
			switch (ai_fun_type) {
			case "pos_accord_farther":
				return new EngineAIAccordFarther ();
			case "pos_accord_target":
				return new EngineAIAccordTarget ();
			case "partroil_radiu":
				return new EngineAIFun ();
			case "partroil_pos2pos":
				return new EngineAIFun ();
			default:
				return new EngineAIFun ();
			}
		}
	}
}
