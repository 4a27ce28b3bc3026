using System.Collections.Generic;

namespace supersdkUnity
{
	/// <summary>
	/// One call to the phone's SDK: the function name and its arguments, which SuperSDKJson turns
	/// into the JSON string the Android side reads.
	/// </summary>
	public class SuperSDKParams
	{
		private string funName;
		private Dictionary<string, string> param;

		public SuperSDKParams(string funName, Dictionary<string, string> param)
		{
			this.funName = funName;
			this.param = param;
		}

		public string getFunName() { return funName; }
		public Dictionary<string, string> getParam() { return param; }
	}
}
