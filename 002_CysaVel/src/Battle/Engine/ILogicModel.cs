/*
 * Internal contract, visible only inside its assembly, for models that clear, update and get
 * ready.
 */
namespace Battle.Engine
{
	internal interface ILogicModel
	{
		void Clear();

		void OrderUpdate();

		void Ready();
	}
}
