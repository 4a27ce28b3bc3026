namespace Battle.Engine
{
	/// <summary>
	/// Token tags of a trigger expression such as "12&amp;&amp;13": a trigger id is a number token,
	/// and a fired or unfired trigger is replaced by the true or false tag the postfix evaluator
	/// reads. NEG_TRIGGER is a tag the analyser never produces.
	/// </summary>
	public enum SyntaxWord
	{
		TRIGGER = TokenTag.NUM,
		NEG_TRIGGER = -TokenTag.NUM,
		BOOLEAN = TokenTag.TRUE,
		FALSE = TokenTag.FALSE,
	}
}
