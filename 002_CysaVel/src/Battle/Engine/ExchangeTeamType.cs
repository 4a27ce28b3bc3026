/*
 * Reason for a team exchange, a dead hero or a request, as passed to ExportExchangeTeam.
 */
namespace Battle.Engine
{
	public enum ExchangeTeamType
	{
		HeroDead,
		Request
	}
}
