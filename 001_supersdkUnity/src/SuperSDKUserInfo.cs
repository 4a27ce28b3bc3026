namespace supersdkUnity
{
	/// <summary>
	/// The data of a user result (init, login, switch account, ...).
	/// </summary>
	public class SuperSDKUserInfo : SuperSDKResData
	{
		public SuperSDKUserInfo(SuperSDKResData resData) : base(resData.json)
		{
		}

		public string getUid()
		{
			return getData(SuperSDKDataKeys.Common.SUPERSDK_UID);
		}
	}
}
