/*
 * Holds the string keys and values that the Unity side puts into dictionaries and JSON payloads
 * for the Android layer, grouped into nested static classes by topic. SuperSDKUnity3D reads the
 * InitInfo keys in init, the Payment keys in pay, and the Function names as the function name of
 * each request it builds. Every member is const, so its value is copied into calling code at
 * compile time, and a change here reaches other assemblies only after they are rebuilt. The values
 * are exact, case-sensitive strings: constant names can be renamed freely, but changing a value's
 * spelling or case changes the key that is sent.
 */
namespace supersdkUnity
{
	public class SuperSDKDataKeys
	{
        public const string JSON_DATA = "jsonData";
		public const string STATUS = "status";
		public const string DATA = "data";
		public const string EXTRA = "extra";

		public static class ParamInfo
		{
			public const string FUN_NAME = "funName";
			public const string PARAM = "param";
		}

		public static class ResultInfo
		{
			public const string ACTION = "action";
			public const string RES_DATA = "resData";
		}

		public static class InitInfo
		{
			public const string APP_ID = "appId";
			public const string APP_SECRET = "appSecret";
			public const string PRIVATE_KEY = "privateKey";
			/// <summary>
			/// The two GAME_OBJECT keys and the two callback keys carry the results of
			/// getGameObjectUserCallBack, getGameObjectPayCallBack, getUserCallBackFun and
			/// getPayCallBackFun when SuperSDKUnity3D.init(SuperSDKInitInfo) builds its dictionary.
			/// </summary>
			public const string GAME_OBJECT_FOR_USERCALLBACK = "game_object_for_usercallback";
			public const string GAME_OBJECT_FOR_PAYCALLBACK = "game_object_for_paycallback";
			public const string USERCALLBACK = "usercallback";
			public const string PAYCALLBACK = "paycallback";
		}

		public static class LoginInfo
		{
			public const string SERVER_ID = "serverID";
			public const string LOGIN_REQURL = "loginReqUrl";
			/// <summary>
			/// LoginInfo.DATA has the same value, "data", as the outer DATA constant, so both
			/// constants name one and the same key.
			/// </summary>
			public const string DATA = "data";
		}

		public static class Payment
		{
			/// <summary>
			/// Payment keys are snake_case, unlike the camelCase SubmitInfo keys for similar
			/// fields, for example "order_id" here against "orderId" there, so the two groups
			/// cannot stand in for each other. SuperSDKUnity3D.pay(SuperSDKPayment) fills fourteen
			/// of these keys and leaves the rest, such as PAY_STATUS and CURRENCY_TYPE, to other
			/// callers.
			/// </summary>
			public const string ORDER_ID = "order_id";
			public const string CURRENCY = "currency";
			public const string VIRTUAL_CURRENCY_AMOUNT = "virtual_currency_amount";
			public const string ORDER_AMOUNT = "order_amount";
			public const string PAY_STATUS = "pay_status";
			public const string PAY_TIME = "pay_time";
			public const string PAY_TYPE = "pay_type";
			public const string SUPERSDK_UID = "supersdk_uid";
			public const string GAME_UID = "game_uid";
			public const string SERVER_ID = "server_id";
			public const string PRODUCT_ID = "product_id";
			public const string PRODUCT_COUNT = "product_count";
			public const string PRODUCT_NAME = "product_name";
			public const string APP_DATA = "app_data";
			public const string CREATE_TIME = "create_time";
			public const string CP_ORDER_ID = "cp_order_id";
			public const string NOTICE_URL = "notice_url";
			public const string ROLE_ID = "role_id";
			public const string ROLE_NAME = "role_name";
			public const string ROLE_GRADE = "role_grade";
			public const string ROLE_BALANCE = "role_balance";
			public const string CURRENCY_TYPE = "currency_type";
		}

		public static class Error
		{ 
			public const string ERROR = "error";
			public const string ERROR_NO = "error_no";
			public const string ERROR_MSG = "error_msg";
		}

		public static class Common
		{
			public const string SDK_ID = "sdk_id";
			public const string APP_ID = "app_id";
			public const string CHANNEL_ID = "channel_id";
			/// <summary>
			/// Common.SUPERSDK_UID and Payment.SUPERSDK_UID share the value "supersdk_uid".
			/// </summary>
			public const string SUPERSDK_UID = "supersdk_uid";
			public const string SUPERSDK_TOKEN = "supersdk_token";
			public const string SIGN = "sign";
			public const string VERSION_NAME = "version_name";
			public const string VERSION_CODE = "version_code";
		}

		public static class User
		{
			public const string SDK_UID = "sdk_uid";
			public const string ACCESS_TOKEN = "access_token";
			public const string REFRESH_TOKEN = "refresh_token";
			public const string APP_DATA = "app_data";
		}

		public static class App
		{
			public const string UID = "uid";
		}

		public static class FloatButton
		{ 
			public const string POSITION = "position";
		}

		public static class ButtonPosition
		{
			public const string TOP = "top";
			public const string BOTTOM = "bottom";
			public const string LEFT = "Left";
			public const string RIGHT = "right";
			public const string TOP_LEFT = "topLeft";
			public const string TOP_RIGHT = "topRight";
			public const string BOTTOM_LEFT = "bottomLeft";
			public const string BOTTOM_RIGHT = "bottomRight";
		}

		public static class SubmitInfo
		{ 
			/// <summary>
			/// SubmitInfo mixes camelCase keys, snake_case keys such as ROLE_CREATE_TIME and
			/// COMPLETE_TASK_ID, and ACTION_ values whose case varies ("CreateRole", "login",
			/// "Exit"). Each value has to be sent exactly as written here.
			/// </summary>
			public const string ROLE_ID = "roleId";
			public const string ROLE_NAME = "roleName";
			public const string ROLE_LEVEL = "roleLevel";
			public const string ZONE_ID = "zoneId";
			public const string ZONE_NAME = "zoneName";
			public const string DATA_TYPE = "dataType"; 
			public const string ROLE_BALANCE = "roleBalance";
			public const string ROLE_VIP = "roleVip";
			public const string SCENE_ID = "sceneId";
			public const string PARTY_NAME = "partyName";
			public const string USER_GENDER = "userGender";
			public const string USER_AGE = "userAge";
			public const string USER_TYPE = "userType";
			public const string ROLE_CREATE_TIME = "role_create_time";
			public const string ROLE_LEVEL_UP_TIME = "role_level_up_time";
			public const string ACTION_CREATE_ROLE = "CreateRole";
			public const string ACTION_LEVEL_UP = "LevelUp";
			public const string ACTION_LOGIN = "login";
			public const string ACTION_PAY = "Pay";
			public const string ACTION_CREATE_ORDER = "CreateOrder";
			public const string ACTION_EXIT = "Exit";
			public const string COMPLETE_TASK = "complete_task";
			public const string COMPLETE_TASK_ID = "task_id";
			public const string COMPLETE_TASK_NAME = "task_name";
			/// <summary>
			/// COMPLETE_TASK_STAGE has the value "status", the same string as the outer STATUS key.
			/// </summary>
			public const string COMPLETE_TASK_STAGE = "status";
			public const string OBTAIN_HONOR = "obtain_honor";
			public const string OBTAIN_HONOR_ID = "honor_id";
			public const string OBTAIN_HONOR_NAME = "honor_name";
			public const string CHANGE_VIP_LEVEL = "VipLevelUp";
			public const string EXT = "ext";
			public const string ORDER_ID = "orderId";
			public const string ORDER_TYPE = "orderType";
			public const string CURRENCY = "currency";

			public const string VIRTUAL_CURRENCY_AMOUNT = "virtualCurrencyAmount";
			public const string VIRTUAL_PRODUCT_COUNT = "virtualProductCount";
			public const string ORDER_AMOUNT = "orderAmount";
			public const string PRODUCT_ID = "productId";
			public const string PRODUCT_NAME = "productName";
			public const string PRODUCT_CATEGORY = "product_category";

		}

		public static class Function
		{
			/// <summary>
			/// SuperSDKUnity3D passes INIT, LOGIN and PAY as the function name of SuperSDKParams in
			/// init, login and pay; any other name here can be sent through SuperSDKUnity3D.call.
			/// </summary>
			public const string INIT = "init";
			public const string PAY = "pay";
			public const string LOGIN = "login";
			public const string LOGOUT = "logout";
			public const string EXIT = "exit";
			public const string OTHER_LOGIN = "otherLogin";
			public const string SHOW_FLOAT_BUTTON = "showFloatButton";
			public const string HIDE_FLOAT_BUTTON = "hideFloatButton";
			public const string SUBMIT_DATA = "submitData";
			public const string ENTER_PLATFORM = "enterPlatform";
			public const string SWITCH_ACCOUNT = "switchAccount";
			public const string REALNAME_REGISTER = "realNameRegister";
			public const string ANTIADDICTION_QUERY = "antiAddictionQuery";
			public const string RELEASE_SDK = "releaseSDK";
		}

		public static class Other
		{
			/// <summary>
			/// These two values differ from the Function constants with the same names
			/// ("realname_register" against "realNameRegister", "antiaddiction_query" against
			/// "antiAddictionQuery"), so picking the wrong group sends a different string.
			/// </summary>
			public const string REALNAME_REGISTER = "realname_register";
			public const string ANTIADDICTION_QUERY = "antiaddiction_query";
		}

		public static class Plugin
		{
			public const string UNITY_OBJ = "UNITY_OBJ";
			public const string UNITY_PLUGIN_CALLBACK = "UNITY_PLUGIN_CALLBACK";
		}

	}
}
