/*
 * Logs the text of a network error through the shared logger; sErrorCode must not be null, because
 * Equals is called on it.
 */
using UnityEngine;

public class NetErrorHandle
{

	public NetErrorHandle()
	{
	}


	public static void ErrorMessage(string sErrorCode, string sErrorText)
	{
        CysaVel.LogFact.Inst().LogError("Error:" + sErrorText);

        if (sErrorCode.Equals("i000105"))
        {
        }
        else if (sErrorCode.Equals("i000106"))
        {
        }
        else if (sErrorCode.Equals("x000014") || sErrorCode.Equals("i000125"))
        {
        }

	}

	private static void SessionOut()
	{
	}
}
