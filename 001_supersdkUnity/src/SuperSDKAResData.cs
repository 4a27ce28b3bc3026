using System.Collections.Generic;

using LitJson;

namespace supersdkUnity
{
	/// <summary>
	/// A resData the game fills itself (where no platform SDK answers): the "data" map, key by key.
	/// </summary>
	public class SuperSDKAResData : SuperSDKResData
	{
		public Dictionary<string, string> data = new Dictionary<string, string>();

		public SuperSDKAResData() : base(null)
		{
		}

		internal override JsonData Json()
		{
			JsonData map = new JsonData();
			map.SetJsonType(JsonType.Object);
			foreach (KeyValuePair<string, string> pair in data)
				map[pair.Key] = pair.Value;
			JsonData result = new JsonData();
			result[SuperSDKDataKeys.DATA] = map;
			return result;
		}
	}
}
