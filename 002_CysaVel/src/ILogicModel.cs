/// <summary>
/// Internal interface whose implementers supply three parameterless void methods; it declares no
/// call order.
/// </summary>
internal interface ILogicModel
{
	void OrderUpdate();

	void Ready();

	void Clear();
}
