/*
 * Forwards game requests to an Android helper object through Unity's AndroidJavaObject bridge.
 * Each request method wraps a function name and a string dictionary in SuperSDKParams, serializes
 * it with SuperSDKJson.ParamsToJson, and passes that single JSON string to the Java method of the
 * same name. The typed init and pay overloads first flatten SuperSDKInitInfo or SuperSDKPayment
 * into that dictionary. Query methods return the Java string as-is or turn it into a bool. The one
 * Java object is a static field shared by all calls; each method that touches it checks it for
 * null and then does nothing, returns false or returns an empty string.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


namespace supersdkUnity
{
	public class SuperSDKUnity3D
	{
        /// <summary>
        /// Created by the static field initializer, so it exists before any method of this class
        /// runs and is shared by every call.
        /// </summary>
        private static AndroidJavaObject androidJavaObject = new AndroidJavaObject ("com.quavoria.supersdk.SuperSDKHelper"); 

        public static void init(SuperSDKInitInfo initInfo) {
            // Dictionary.Add throws on a repeated key; the seven keys added here are distinct, and
            // a null getter result is stored as a null value.
            Dictionary<string, string> para = new Dictionary<string, string>();
            para.Add (SuperSDKDataKeys.InitInfo.APP_ID, initInfo.getAppId());
            para.Add(SuperSDKDataKeys.InitInfo.APP_SECRET, initInfo.getAppSecret());
            para.Add(SuperSDKDataKeys.InitInfo.PRIVATE_KEY, initInfo.getPrivateKey());
            para.Add(SuperSDKDataKeys.InitInfo.GAME_OBJECT_FOR_USERCALLBACK, initInfo.getGameObjectUserCallBack());
            para.Add(SuperSDKDataKeys.InitInfo.GAME_OBJECT_FOR_PAYCALLBACK, initInfo.getGameObjectPayCallBack());
            para.Add(SuperSDKDataKeys.InitInfo.USERCALLBACK, initInfo.getUserCallBackFun());
            para.Add(SuperSDKDataKeys.InitInfo.PAYCALLBACK, initInfo.getPayCallBackFun());

            init(para);
        }


		public static void init(Dictionary<string, string> para)
		{
			SuperSDKParams sdkParams = new SuperSDKParams(SuperSDKDataKeys.Function.INIT, para);
			string jsonData = SuperSDKJson.ParamsToJson(sdkParams);

			if (androidJavaObject != null) {
            androidJavaObject.Call ("init", jsonData);
			}
		}

		public static void login(Dictionary<string, string> para)
		{
			SuperSDKParams sdkParams = new SuperSDKParams(SuperSDKDataKeys.Function.LOGIN, para);
			string jsonData = SuperSDKJson.ParamsToJson(sdkParams);
					
			if (androidJavaObject != null) {
				androidJavaObject.Call ("login", jsonData);
			}
		}

		public static void release()
		{
			if (androidJavaObject != null) {
				androidJavaObject.Call ("release");
			}
		} 

		public static void pay(SuperSDKPayment payment)
		{
			Dictionary<string, string> para = new Dictionary<string, string>();
			para.Add(SuperSDKDataKeys.Payment.APP_DATA, payment.getAppData());
			para.Add(SuperSDKDataKeys.Payment.SUPERSDK_UID, payment.getUid());
			para.Add(SuperSDKDataKeys.Payment.GAME_UID, payment.getGameUid());
			// ServerId, RoleGrade, ProductCount and OrderAmount go through ToString because the
			// dictionary holds only strings.
			para.Add(SuperSDKDataKeys.Payment.SERVER_ID, payment.getServerId().ToString());
			para.Add(SuperSDKDataKeys.Payment.ROLE_NAME, payment.getRoleName());
			para.Add(SuperSDKDataKeys.Payment.ROLE_ID, payment.getRoleId());
			para.Add(SuperSDKDataKeys.Payment.ROLE_GRADE, payment.getRoleGrade().ToString());
			para.Add(SuperSDKDataKeys.Payment.ROLE_BALANCE, payment.getRoleBalance());
			para.Add(SuperSDKDataKeys.Payment.PRODUCT_NAME, payment.getProductName());
			para.Add(SuperSDKDataKeys.Payment.PRODUCT_ID, payment.getProductId());
			para.Add(SuperSDKDataKeys.Payment.PRODUCT_COUNT, payment.getProductCount().ToString());
			para.Add(SuperSDKDataKeys.Payment.ORDER_AMOUNT, payment.getOrderAmount().ToString());
			// NOTICE_URL and CP_ORDER_ID are always empty from this overload; a caller that needs
			// them must build the dictionary itself and use pay(Dictionary).
			para.Add(SuperSDKDataKeys.Payment.NOTICE_URL, string.Empty);
			para.Add(SuperSDKDataKeys.Payment.CP_ORDER_ID, string.Empty);
			
			pay(para);
		}

		public static void pay(Dictionary<string, string> para)
		{
			SuperSDKParams sdkParams = new SuperSDKParams(SuperSDKDataKeys.Function.PAY, para);
			string jsonData = SuperSDKJson.ParamsToJson(sdkParams);
			
			if (androidJavaObject != null) {
				androidJavaObject.Call ("pay", jsonData);
			}
		}

		public static bool isSupported(string funcName)
		{
			if (androidJavaObject != null) {
				string result = androidJavaObject.Call<string> ("isSupported", funcName);

				// Only the exact lowercase string "true" gives true, so "True" or "1" gives false;
				// isLogin and hasExitDialog read their result the same way.
				return result.Equals("true") ? true : false;
			}

			return false;
		}

		public static bool isLogin()
		{
			if (androidJavaObject != null) {
				string result = androidJavaObject.Call<string> ("isLogin");

				return result.Equals("true") ? true : false;
			}

			return false;
		}

		public static void call(string funName)
		{
			// The empty dictionary still goes through SuperSDKParams, so a request is serialized
			// and sent with no entries.
			call(funName, new Dictionary<string, string>());
		}

		public static void call(string funName, Dictionary<string, string> para)
		{
			// funName is not checked against SuperSDKDataKeys.Function, so any name is forwarded
			// to the Java "call" method.
			SuperSDKParams sdkParams = new SuperSDKParams(funName, para);
			string jsonData = SuperSDKJson.ParamsToJson(sdkParams);

            if (androidJavaObject != null) {
				androidJavaObject.Call ("call", jsonData);
			}
		}

		public static bool hasExitDialog()
		{
            if (androidJavaObject != null) {
                string result = androidJavaObject.Call<string> ("hasExitDialog");

                return result.Equals("true") ? true : false;
            }

            return false;
		}

		public static string getVersionCode()
		{
			if (androidJavaObject != null) {
				return androidJavaObject.Call<string> ("getVersionCode");
			}

            // An empty string here means the object was null, and callers cannot tell that apart
            // from an empty value returned by Java.
            return string.Empty;
		}

		public static string getVersionName()
		{
            if (androidJavaObject != null) {
                return androidJavaObject.Call<string> ("getVersionName");
            }

            return string.Empty;
		}

		public static string getUserDefinedValue(string key)
		{
            if (androidJavaObject != null) {
                return androidJavaObject.Call<string> ("getUserDefinedValue", key);
            }

            return string.Empty;
		}

		public static void restartApp()
		{
            if (androidJavaObject != null) {
				androidJavaObject.Call ("restartApp");
			}
		}

	}
}
