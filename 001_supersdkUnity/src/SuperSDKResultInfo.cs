namespace supersdkUnity
{
	/// <summary>
	/// A result the phone's SDK sends to the user or pay callback: the action code, read as a user
	/// or a pay action by the callback that got it, and its data.
	/// </summary>
	public class SuperSDKResultInfo
	{
		public int action;
		public SuperSDKResData resData;

		public bool hasResData()
		{
			return resData != null;
		}

		public SuperSDKUserAction getUserAction()
		{
			return (SuperSDKUserAction)action;
		}

		public SuperSDKPayAction getPayAction()
		{
			return (SuperSDKPayAction)action;
		}
	}
}
