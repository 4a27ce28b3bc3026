using System.Collections.Generic;

using LitJson;

namespace supersdkUnity
{
	/// <summary>
	/// The JSON both ways between the game and the phone's SDK: calls go out as
	/// {"funName": name, "param": {key: value, ...}}, results come back as
	/// {"action": code, "resData": {...}}.
	/// </summary>
	public class SuperSDKJson
	{
		public static string ParamsToJson(SuperSDKParams sdkParams)
		{
			JsonWriter writer = new JsonWriter();
			writer.WriteObjectStart();
			writer.WritePropertyName(SuperSDKDataKeys.ParamInfo.FUN_NAME);
			writer.Write(sdkParams.getFunName());
			writer.WritePropertyName(SuperSDKDataKeys.ParamInfo.PARAM);
			WriteMap(writer, sdkParams.getParam());
			writer.WriteObjectEnd();
			return writer.ToString();
		}

		public static string DictionaryToJson(Dictionary<string, string> dict)
		{
			JsonWriter writer = new JsonWriter();
			WriteMap(writer, dict);
			return writer.ToString();
		}

		/// <summary>
		/// Every value of the object comes back as text; numbers and booleans as written in the JSON.
		/// </summary>
		public static Dictionary<string, string> JsonToDictionary(string json)
		{
			return ToDictionary(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// A result with no resData object keeps resData null.
		/// </summary>
		public static SuperSDKResultInfo JsonToResultInfo(string json)
		{
			JsonData data = JsonMapper.ToObject(json);
			SuperSDKResultInfo result = new SuperSDKResultInfo();
			result.action = int.Parse(GetText(data, SuperSDKDataKeys.ResultInfo.ACTION));
			JsonData resData = GetObject(data, SuperSDKDataKeys.ResultInfo.RES_DATA);
			if (resData != null) {
				result.resData = new SuperSDKResData(resData);
			}
			return result;
		}

		/// <summary>
		/// A null map is written as an empty object.
		/// </summary>
		private static void WriteMap(JsonWriter writer, Dictionary<string, string> dict)
		{
			writer.WriteObjectStart();
			if (dict != null) {
				foreach (KeyValuePair<string, string> pair in dict) {
					writer.WritePropertyName(pair.Key);
					writer.Write(pair.Value);
				}
			}
			writer.WriteObjectEnd();
		}

		internal static Dictionary<string, string> ToDictionary(JsonData data)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			if (data != null && data.IsObject) {
				foreach (string key in data.Keys) {
					dict.Add(key, GetText(data, key));
				}
			}
			return dict;
		}

		internal static JsonData GetObject(JsonData data, string key)
		{
			if (data == null || !data.IsObject || !data.ContainsKey(key)) {
				return null;
			}
			JsonData value = data[key];
			return value != null && value.IsObject ? value : null;
		}

		/// <summary>
		/// A missing key or a JSON null gives null.
		/// </summary>
		internal static string GetText(JsonData data, string key)
		{
			if (data == null || !data.IsObject || !data.ContainsKey(key)) {
				return null;
			}
			JsonData value = data[key];
			if (value == null) {
				return null;
			}
			return value.IsString ? (string)value : value.ToJson();
		}
	}
}
