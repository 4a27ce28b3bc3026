/*
 * Holds seven strings, set once by the constructor and read back through getter methods, with no
 * setters, so an instance keeps the values it was built with.
 */
namespace supersdkUnity
{
	/// <summary>
	/// What SuperSDKUnity3D.init(SuperSDKInitInfo) hands to the phone's SDK: the app's keys and the
	/// GameObject and method names that receive the user and pay results.
	/// </summary>
	public class SuperSDKInitInfo
	{
		private string appId;
		private string appSecret;
		private string privateKey;
		/// <summary>
		/// Each callback is split into a GameObject name and a method name, one pair for user
		/// results and one pair for pay results.
		/// </summary>
		private string gameObjectUserCallBack;
		private string gameObjectPayCallBack;
		private string userCallBackFun;
		private string payCallBackFun;

		/// <summary>
		/// No argument is checked, so a null or empty string is stored and later returned exactly
		/// as given.
		/// </summary>
		public SuperSDKInitInfo(string appId, string appSecret, string privateKey,
			string gameObjectUserCallBack, string gameObjectPayCallBack, string userCallBackFun, string payCallBackFun)
		{
			this.appId = appId;
			this.appSecret = appSecret;
			this.privateKey = privateKey;
			this.gameObjectUserCallBack = gameObjectUserCallBack;
			this.gameObjectPayCallBack = gameObjectPayCallBack;
			this.userCallBackFun = userCallBackFun;
			this.payCallBackFun = payCallBackFun;
		}

		public string getAppId() { return appId; }
		public string getAppSecret() { return appSecret; }
		public string getPrivateKey() { return privateKey; }
		public string getGameObjectUserCallBack() { return gameObjectUserCallBack; }
		public string getGameObjectPayCallBack() { return gameObjectPayCallBack; }
		public string getUserCallBackFun() { return userCallBackFun; }
		public string getPayCallBackFun() { return payCallBackFun; }
	}
}
