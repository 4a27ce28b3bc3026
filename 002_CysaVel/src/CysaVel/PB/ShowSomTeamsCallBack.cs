/*
 * Delegate that handles an SCShowSomeTeams message.
 */
namespace CysaVel.PB
{
  public delegate void ShowSomTeamsCallBack(SCShowSomeTeams msg);
}
