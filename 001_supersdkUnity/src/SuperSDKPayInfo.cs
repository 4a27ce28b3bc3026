/*
 * Turns a pay result into an order record. The constructor rebuilds the base data from the
 * source's Json() text. Each getter then reads one field back through getData with a fixed key, so
 * every value comes out as a string whatever its type was on the order.
 */
namespace supersdkUnity
{
	/// <summary>
	/// The data of a pay result: the order as the SDK reports it, each field as text.
	/// </summary>
	public class SuperSDKPayInfo : SuperSDKResData
	{
		/// <summary>
		/// Passes the source's Json() text to the base constructor rather than the object itself. A
		/// null resData throws a NullReferenceException here.
		/// </summary>
		public SuperSDKPayInfo(SuperSDKResData resData) : base(resData.Json())
		{
		}

		public string getOrderId() { return getData(SuperSDKDataKeys.Payment.ORDER_ID); }
		public string getOrderAmount() { return getData(SuperSDKDataKeys.Payment.ORDER_AMOUNT); }
		public string getPayStatus() { return getData(SuperSDKDataKeys.Payment.PAY_STATUS); }
		public string getPayTime() { return getData(SuperSDKDataKeys.Payment.PAY_TIME); }
		public string getSuperSDKUid() { return getData(SuperSDKDataKeys.Payment.SUPERSDK_UID); }
		public string getGameUid() { return getData(SuperSDKDataKeys.Payment.GAME_UID); }
		public string getServerId() { return getData(SuperSDKDataKeys.Payment.SERVER_ID); }
		public string getRoleId() { return getData(SuperSDKDataKeys.Payment.ROLE_ID); }
		public string getRoleGrade() { return getData(SuperSDKDataKeys.Payment.ROLE_GRADE); }
		public string getProductId() { return getData(SuperSDKDataKeys.Payment.PRODUCT_ID); }
		public string getProductName() { return getData(SuperSDKDataKeys.Payment.PRODUCT_NAME); }
		public string getProductCount() { return getData(SuperSDKDataKeys.Payment.PRODUCT_COUNT); }
		public string getAppData() { return getData(SuperSDKDataKeys.Payment.APP_DATA); }
		/// <summary>
		/// This is the one getter keyed from SuperSDKDataKeys.Common instead of
		/// SuperSDKDataKeys.Payment.
		/// </summary>
		public string getAppId() { return getData(SuperSDKDataKeys.Common.APP_ID); }
		public string getRoleName() { return getData(SuperSDKDataKeys.Payment.ROLE_NAME); }
		public string getRoleBalance() { return getData(SuperSDKDataKeys.Payment.ROLE_BALANCE); }
	}
}
