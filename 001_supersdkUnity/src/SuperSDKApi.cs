namespace supersdkUnity
{
	public class SuperSDKApi
	{
		/// <summary>
		/// Function names as the SDK knows them; ToString() gives the name that isSupported and call
		/// take.
		/// </summary>
		public enum Name
		{
			releaseSDK,
			switchAccount,
		}
	}
}
