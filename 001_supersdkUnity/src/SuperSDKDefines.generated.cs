using LitJson;

namespace supersdkUnity {
	/// <summary>
	/// 统一errorCode
	/// </summary>
	public enum SuperSDKErrorAction {
		/// <summary>
        /// 网络超时 请求失败
        /// </summary>
		PAY_NETWORK_ERROR = 3001,
		/// <summary>
        ///支付信息不完整
        /// </summary>
		PAY_INFO_INCOMPLETE = 3002,
		/// <summary>
		///已经支付 正在支付
		/// </summary>
		PAY_PAYING = 3003,
		/// <summary>
		///用户信息获取失败
		/// </summary>
		PAY_USERINFO_FAIL = 3004,
		/// <summary>
		///需要更新
		/// </summary>
		NEED_UPDATE = 3005,
		/// <summary>
		///userInfo为空
		/// </summary>
		USER_INFO_NULL = 10001,
		/// <summary>
        ///给SDK传递信息调用失败
		/// </summary>
		SDK_PAY_FAIL = 10002,
		/// <summary>
		///本地配置问题
		/// </summary>
		LOCAL_CONFIG_ERROR = 10003,
		/// <summary>
		///从后台获取userinfo失败
		/// </summary>
		GET_USERINFO_FAILED = 10004,
		/// <summary>
		///从后台获取的userinfo信息不完整
		/// </summary>
		GET_USERINFO_FROMSERVER_INCOMPLETE = 10005,
		/// <summary>
		///服务器返回格式不规范
		/// </summary>
		SERVER_RESPONSE_FORMAT_ILLEGAL = 10006,
		/// <summary>
		///SDK登录失败
		/// </summary>
		SDK_LOGIN_FAILED = 10007,
		/// <summary>
		///获取订单号失败
		/// </summary>
		GET_ORDERID_ERROR = 10008,
		/// <summary>
		///SDK退出失败
		/// </summary>
		SDK_LOGOUT_FAILED = 10009,
		/// <summary>
		///SDK初始化失败
		/// </summary>
		SDK_INIT_FAILED = 10010,
		/// <summary>
		///token过期或者非法
		/// </summary>
		SDK_TOKEN_INVALID = 10011,
		/// <summary>
		///SuperSDK的支付信息不完整
		/// </summary>
		SSDKPAYINFO_INCOMPLETE = 10012,
		/// <summary>
		///非法的SuperSDK的userid
		/// </summary>
		ILLEGAL_SUPERSDK_UID = 10013,
		/// <summary>
		///获取SDK配置失败
		/// </summary>
		GET_SDKCONFIG_FAILED = 10014,
		/// <summary>
        /// 网络超时 请求失败
		/// </summary>
		NETWORK_TIME_OUT = 10015,
		/// <summary>
        /// 切换账号SDK没有切换但是打开了登录框
		/// </summary>
		SDK_ACCOUNT_SWITCH_FAIL_WITH_LOGIN_WINDOW = 10016,
	}

	/// <summary>
	/// 支付回调
	/// </summary>
	public enum SuperSDKPayAction {
		/// <summary>
		/// 充值成功
		/// </summary>
		PAY_SUCCESS = 2001,
		/// <summary>
		/// 充值失败
		/// </summary>
		PAY_FAIL = 2002,
		/// <summary>
		/// 待查询
		/// </summary>
		PAY_WAIT_CHECK = 2003,
		/// <summary>
		/// 取消
		/// </summary>
		PAY_CANCEL = 2004,
		// The names the game's pay callback uses. A payment waiting to be checked is handled as
		// finished and passed on for the order check.
		PayResultSuccess = PAY_SUCCESS,
		PayResultFail = PAY_FAIL,
		PayResultFinish = PAY_WAIT_CHECK,
		PayResultCancel = PAY_CANCEL,
	}

	/// <summary>
	/// 登录回调
	/// </summary>
	public enum SuperSDKUserAction {
		/// <summary>
		/// 初始化成功
		/// </summary>
		INIT_SUCCESS =1001,
		/// <summary>
		/// 初始化失败
		/// </summary>
		INIT_FAIL =1002,
		/// <summary>
		/// 登录成功
		/// </summary>
		LOGIN_SUCCESS = 1101,
		/// <summary>
		/// 登录失败
		/// </summary>
		LOGIN_FAIL = 1102,
		/// <summary>
		/// 切换账号成功
		/// </summary>
		ACCOUNTSWITCH_SUCCESS = 1201,
		/// <summary>
		/// 切换账号失败
		/// </summary>
		ACCOUNTSWITCH_FAIL = 1202,
		/// <summary>
		/// 暂停回调
		/// </summary>
		PAUSE_PAGE = 1301,
		/// <summary>
		/// 重新启动
		/// </summary>
		RESUME_PAGE = 1302,
		/// <summary>
		/// 登录被取消
		/// </summary>
		LOGIN_CANCEL = 1401,
		/// <summary>
		/// 防沉迷
		/// </summary>
		ANTIADDICTION_QUERY = 1402,
		/// <summary>
		/// 实名注册回调
		/// </summary>
		REALNAME_REGISTER = 1403,
		/// <summary>
		/// 登出回调
		/// </summary>
		LOGOUT_SUCCESS = 1404,
		/// <summary>
		/// 退出回调
		/// </summary>
		EXIT_PAGE = 1405,
		/// <summary>
		/// 进入同玩平台
		/// </summary>
		PLATFORM_ENTER = 1406,
		/// <summary>
		/// 扩展sdk
		/// </summary>
		EXTEND_SDK = 1407,
		// The names the game's user callback uses. Switching account has no cancel code of its own,
		// so a failed switch counts as cancelled; the VIP query goes through extend_call.
		UserInitSuc = INIT_SUCCESS,
		UserInitFail = INIT_FAIL,
		UserLoginSuc = LOGIN_SUCCESS,
		UserLoginFail = LOGIN_FAIL,
		UserSwitchAccountSuc = ACCOUNTSWITCH_SUCCESS,
		UserSwitchAccountCancel = ACCOUNTSWITCH_FAIL,
		UserPause = PAUSE_PAGE,
		UserLoginCancel = LOGIN_CANCEL,
		UserLogout = LOGOUT_SUCCESS,
		UserExit = EXIT_PAGE,
		UserEnter = PLATFORM_ENTER,
		UserOlderGetVipLevelResult = EXTEND_SDK,
		// No code above stands for these four; they are numbered after the last one.
		UserLogoutFail = 1408,
		UserExitPlatform = 1409,
		UserCreateOrderResult = 1410,
		UserPayResult = 1411,
	}

	/// <summary>
	/// Parameterless factory that yields a fresh IJsonWrapper, the LitJson interface that lets one
	/// object hold any JSON value (object, array, string, number or boolean). Each call should
	/// return a new instance, because a shared one would let separate JSON values overwrite each
	/// other's contents. The result codes above are compared by their explicit integer values, so
	/// renumbering a member changes the code it matches. Error codes fall in the 3000s and 10000s,
	/// pay outcomes in the 2000s and user events in the 1000s. The hundreds digit of user events
	/// groups them: 11xx login, 12xx account switch, 13xx pause/resume. The delegate itself names
	/// no overload, so a null factory is not guarded against here.
	/// </summary>
	public delegate IJsonWrapper WrapperFactory();
}
