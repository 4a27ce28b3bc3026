namespace supersdkUnity
{
	/// <summary>
	/// The "error" object of a failed user or pay result: its number, its message and the step
	/// (action) that failed. A result without one gives 0, null and 0.
	/// </summary>
	public class SuperSDKErrorInfo
	{
		public int errorNo;
		public string errorMsg;
		public SuperSDKUserAction action;

		public SuperSDKErrorInfo(SuperSDKResData info)
		{
			int.TryParse(info.getError(SuperSDKDataKeys.Error.ERROR_NO), out errorNo);
			errorMsg = info.getErrorMsg();
			int step;
			int.TryParse(info.getError(SuperSDKDataKeys.ResultInfo.ACTION), out step);
			action = (SuperSDKUserAction)step;
		}
	}
}
