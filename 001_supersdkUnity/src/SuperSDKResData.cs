using System.Collections.Generic;

using LitJson;

namespace supersdkUnity
{
	/// <summary>
	/// The resData of a result: "status" ("true" when the step succeeded), the "data" and "extra"
	/// maps and, on failure, an "error" object (error_no, error_msg, and the action that failed).
	/// </summary>
	public class SuperSDKResData
	{
		internal JsonData json;

		public SuperSDKResData(JsonData json)
		{
			this.json = json;
		}

		internal virtual JsonData Json()
		{
			return json;
		}

		public bool isOk()
		{
			return SuperSDKJson.GetText(json, SuperSDKDataKeys.STATUS) == "true";
		}

		/// <summary>
		/// A key missing from "data" gives null.
		/// </summary>
		public string getData(string key)
		{
			return SuperSDKJson.GetText(SuperSDKJson.GetObject(json, SuperSDKDataKeys.DATA), key);
		}

		/// <summary>
		/// Empty when there is no "extra" map.
		/// </summary>
		public Dictionary<string, string> getExtra()
		{
			return SuperSDKJson.ToDictionary(SuperSDKJson.GetObject(json, SuperSDKDataKeys.EXTRA));
		}

		public string getAppChannelId()
		{
			return getData(SuperSDKDataKeys.Common.CHANNEL_ID);
		}

		public string getErrorMsg()
		{
			return getError(SuperSDKDataKeys.Error.ERROR_MSG);
		}

		internal string getError(string key)
		{
			return SuperSDKJson.GetText(SuperSDKJson.GetObject(json, SuperSDKDataKeys.Error.ERROR), key);
		}
	}
}
