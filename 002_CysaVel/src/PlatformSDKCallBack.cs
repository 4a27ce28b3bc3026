/*
 * Receives SuperSDK callbacks as JSON strings and routes them into the game. UserCallBackFun
 * decodes user actions such as init, login, account switch, logout, pause, exit and VIP lookup,
 * and PayCallBackFun decodes payment results; each dispatches to a small handler. The handlers
 * update PlatformSDK.Instance state (SuperSDKUid, SdkUerId, login state) and pass on to
 * LoginManager, PaymentManager, ReloginTools or the message box. A login success goes down the
 * account-switch path when a login state already exists. Switch, switch-cancel, logout and
 * login-failure-while-logged-in each end in ReloginTools.Relogin.
 */
using UnityEngine;
using System;
using supersdkUnity;
using LitJson;
using CysaVel;

using CysaVel.UI;

public class PlatformSDKCallBack : MonoBehaviour
{
    // Use this for initialization

    void Awake()
    {
        // Only starts initialization. The outcome is handled when UserInitSuc or UserInitFail
        // reaches UserCallBackFun.
        PlatformSDK.Instance.InitSDK();
    }

    /// <summary>
    /// 登录回调
    /// </summary>
    /// <param name="data"></param>
    void UserCallBackFun(String data)
    {
        SuperSDKResultInfo result = SuperSDKJson.JsonToResultInfo(data);

        SuperSDKUserInfo userInfo = null;

        // userInfo stays null when the result carries no resData, and the login, switch,
        // login-fail and VIP branches below all read it. PlatformId is overwritten only by a
        // non-empty channel id.
        if (result.hasResData())
        {
            userInfo = new SuperSDKUserInfo(result.resData);
            if(!string.IsNullOrEmpty(userInfo.getAppChannelId()))
            {
                PlatformSDK.Instance.PlatformId = userInfo.getAppChannelId();
            }
        }

        switch (result.getUserAction())
        {
            case SuperSDKUserAction.UserLoginSuc:
                {
                    // Credentials come from the JSON string in the extra entry "app_data".
                    // account_id and account_key are read unconditionally, while sdkUserId is
                    // optional and falls back to an empty string.
                    string superSDKUid = userInfo.getUid();
                    string appData = string.Empty;
                    if (userInfo.getExtra().ContainsKey("app_data"))
                    {
                        appData = userInfo.getExtra () ["app_data"];
                    }
                    JsonData jdData = JsonMapper.ToObject (appData);

                    string loginId = jdData ["account_id"].ToString();
                    string loginKey = jdData ["account_key"].ToString();                
                    string sdkUerId = string.Empty;
                    if (jdData.Keys.Contains("sdkUserId"))
                    {
                        sdkUerId = jdData["sdkUserId"].ToString();
                    }
                    // Passes superSDKUid, sdkUserId, account id and key in the order the handler's
                    // parameters expect.
                    OnLoginSucHaveChecked(superSDKUid,sdkUerId, loginId, loginKey);
                }
                break;
            // Same extraction as login success, but it goes straight to the switch handler, which
            // stores the ids and relogs in.
            case SuperSDKUserAction.UserSwitchAccountSuc:
                {
                    string superSDKUid = userInfo.getUid();
                    string appData = string.Empty;
                    if (userInfo.getExtra().ContainsKey("app_data"))
                    {
                        appData = userInfo.getExtra () ["app_data"];
                    }
                    JsonData jdData = JsonMapper.ToObject (appData);

                    string loginId = jdData ["account_id"].ToString();
                    string loginKey = jdData ["account_key"].ToString();
                    string sdkUerId=string.Empty;

                    if (jdData.Keys.Contains("sdkUserId"))
                    {
                        sdkUerId = jdData["sdkUserId"].ToString();
                    }
    
                    OnSwitchAccountSucHaveChecked(superSDKUid, sdkUerId, loginId, loginKey);
                }
                break;
            // Cancelling a switch is handled as a failed switch, which hides the float button,
            // resets login state and relogs in.
            case SuperSDKUserAction.UserSwitchAccountCancel:
                {
                    OnSwitchAccountFail(string.Empty);
                }
                break;
            case SuperSDKUserAction.UserLoginFail:
                {
                    // The message joins error number and text, e.g. errorNo 3 with text "x" gives
                    // "error_no: 3 error_msg: x".
                    SuperSDKErrorInfo error = new SuperSDKErrorInfo(userInfo);
                    int error_no = error.errorNo;
                    string error_msg = error.errorMsg;
                    string msg = "error_no: " + error_no + " error_msg: " + error_msg;
                    OnLoginFail(msg);
                }
                break;
            case SuperSDKUserAction.UserInitSuc:
                {
                    OnInitSuc();
                }
                break;
            case SuperSDKUserAction.UserInitFail:
                {
                    // Init failure reads its message from resData directly rather than through
                    // userInfo.
                    OnInitFail(result.resData.getErrorMsg());
                }
                break;
            case SuperSDKUserAction.UserLoginCancel:
                {
                    OnLoginCancel();
                }
                break;
            case SuperSDKUserAction.UserPause:
                {
                    OnPausePage();
                }
                break;
            case SuperSDKUserAction.UserExit:
                {
                    OnExitPage();
                }
                break;

            case SuperSDKUserAction.UserLogout:
                {
                    OnLogoutSuc();
                }
                break;
            case SuperSDKUserAction.UserLogoutFail:
                {
                }
                break;
            case SuperSDKUserAction.UserEnter:
                {
                    OnEnterPlatformCenter();
                }
                break;
            case SuperSDKUserAction.UserExitPlatform:
                {
                }
                break;
            // The VIP-level lookup result arrives on the user-action channel and is routed to the
            // VIP handler with the decoded userInfo.
            case SuperSDKUserAction.UserOlderGetVipLevelResult:
                {
                    OppoGetVipLevelCallBack(userInfo);
                }
                break;
            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// On success the vipGrade string is parsed with Int32.Parse and sent through ActivityManager,
    /// so a non-numeric grade throws here. On failure only the error message and code are logged.
    /// </summary>
    void OppoGetVipLevelCallBack(SuperSDKUserInfo userInfo)
    {
        if (userInfo.isOk())
        {
            string vip = userInfo.getData("vipGrade");
            Debug.Log("OppoGetVipLevelCallBack success  vip:"+ vip);
            ActivityManager.SendOppoVipGet(Int32.Parse(vip));
        }
        else
        {
            string msg = userInfo.getData("error_msg");
            string code = userInfo.getData("error_code");
            Debug.Log("OppoGetVipLevelCallBack fail  msg:" + msg + "   code:"+ code);
        }
    }
    /// <summary>
    /// 支付回调
    /// </summary>
    /// <param name="data"></param>
    void PayCallBackFun(String data)
    {
        // Success and Finish both count as a completed payment and take the same path.
        SuperSDKResultInfo result = SuperSDKJson.JsonToResultInfo(data);
        switch (result.getPayAction())
        {
            case SuperSDKPayAction.PayResultSuccess:
            case SuperSDKPayAction.PayResultFinish:
                {
                    SuperSDKPayInfo payInfo = new SuperSDKPayInfo(result.resData);
                    OnPaySuc(payInfo);
                }
                break;
            // A popup appears only for the two actions the error names. The pay-result step shows
            // netSdkIsBad and order creation shows createPayOrderError; any other action shows
            // none. OnPayFail runs in every case.
            case SuperSDKPayAction.PayResultFail:
                {
                    SuperSDKPayInfo payInfo = new SuperSDKPayInfo(result.resData);
                    SuperSDKErrorInfo error = new SuperSDKErrorInfo(payInfo);
                    int error_no = error.errorNo;
                    string error_msg = error.errorMsg;
                    string msg = "error_no: " + error_no + "\nerror_msg: " + error_msg;
                    if (error.action == SuperSDKUserAction.UserPayResult)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText_Net("netSdkIsBad"));
                    }
                    else if (error.action == SuperSDKUserAction.UserCreateOrderResult)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText_Net("createPayOrderError"));
                    }
                    OnPayFail(payInfo, msg);
                }
                break;
            case SuperSDKPayAction.PayResultCancel:
                {
                    OnPayCancel();
                }
                break;
            default:
                {

                }
                break;
        }
    }

    void JPushCallBack(String ret)
    {
    }

    /// <summary>
    /// An iOS memory warning unloads unused resources and forces a garbage collection.
    /// </summary>
    void IosCallUnityMemoryWarningFun(String ret)
    {
        Debug.Log("===IosCallUnityMemoryWarningFun===");
        AssetLoad.ResourceManager.Instance.UnloadUnusedAndGC(true);        
    }
    /// <summary>
    /// Marks init done, then starts the push, memory and device-info plugins. The extra ads call
    /// runs only for platform id AND2001, and the two _HG steps run only for that language type.
    /// </summary>
    void OnInitSuc()
    {
        Debug.Log("Platform Init Suc");
        PlatformSDK.Instance.IsInitSuc = true;
        PlatformSDK.Instance.JPushInit();
        PlatformSDK.Instance.SuperSDKMemoryInit();
        PlatformSDK.Instance.SubmitDeviceinfoPlugin();
        if (PlatformSDK.Instance.IsPlatformId("AND2001"))
        {
            PlatformSDK.Instance.RalvilorAds();
        }
        PlatformSDK.Instance.XinMadisply();
        PlatformSDK.Instance.XinMaAds(false);
        if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
        {
            PlatformSDK.Instance.HgSplashOver();
        }
   
        if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
        {
            PlatformSDK.Instance.HgSetPushIcon();
        }
        
    }

    void OnInitFail(String error_msg)
    {
        Debug.Log("Platform Init Fail:" + error_msg);
        string title = LanguageManager.Instance.GetText("loginLoading", "dictinitfail")+ error_msg;
        BoxManager.intance.CreatPopMsgBox(title);
    }

    /// <summary>
    /// Shows the float button if supported and sets the push alias to the SuperSDK uid first. With
    /// a login state already present, the login is handled as an account switch. Otherwise the ids
    /// are stored on PlatformSDK and the account info goes to LoginManager.
    /// </summary>
    void OnLoginSucHaveChecked(string superSDKUid, string sdkUserId, string loginId, string loginKey)
    {
        Debug.Log("Platform Login Suc");

        if (PlatformSDK.Instance.IsSupported("showFloatButton"))
        {
            PlatformSDK.Instance.ShowFloatButton();
        }

        PlatformSDK.Instance.JPushSetAlias(superSDKUid);

        if (PlatformSDK.Instance.IsLoginState())
        {
            OnSwitchAccountSucHaveChecked(superSDKUid, sdkUserId, loginId, loginKey);
        }
        else
        {
            PlatformSDK.Instance.SuperSDKUid = superSDKUid;
            PlatformSDK.Instance.SdkUerId = sdkUserId;
            LoginAccountInfo loginInfo = new LoginAccountInfo();
            loginInfo.InitData(loginId, loginKey, sdkUserId);
            LoginManager.Instance.OnAccountLoginSuc(loginInfo);
        }
    }

    /// <summary>
    /// While logged in, a login failure is handled exactly like a logout. Otherwise a localized
    /// popup shows unless the SDK says to ignore login-failure messages.
    /// </summary>
    void OnLoginFail(String error_msg)
    {
        Debug.Log("Platform Login Fail:" + error_msg);

        if (PlatformSDK.Instance.IsLoginState())
        {
            OnLogoutSuc();
        }
        else
        {
            if (PlatformSDK.Instance.IsIgnoreLoginFailMsg() == false)
            {
                string title = LanguageManager.Instance.GetText("loginLoading", "sdkLoginFail");
                BoxManager.intance.CreatPopMsgBox(title);
            }
        }
    }

    void OnLoginCancel()
    {
        Debug.Log("Platform Login Cancel");
    }

    /// <summary>
    /// Hides the float button when supported, clears the SDK login state, then starts a relogin.
    /// </summary>
    void OnLogoutSuc()
    {
        Debug.Log("Platform Logout Suc");

        if (PlatformSDK.Instance.IsSupported("hideFloatButton"))
        {
            PlatformSDK.Instance.HideFloatButton();
        }
        PlatformSDK.Instance.ResetLoginState();
        ReloginTools.Relogin();
    }

    /// <summary>
    /// When failure messages are not ignored, the popup shows the raw error_msg text.
    /// </summary>
    void OnLogoutFail(String error_msg)
    {
        Debug.Log("Platform Logout Fail:" + error_msg);

        if (PlatformSDK.Instance.IsIgnoreLoginFailMsg() == false)
        {
            string title = LanguageManager.Instance.GetText("loginLoading", "sdkLogoutFail");
            BoxManager.intance.CreatPopMsgBox(error_msg);
        }
    }

    /// <summary>
    /// Stores the new ids and records the account through SetSwitchAccountState before starting the
    /// relogin.
    /// </summary>
    void OnSwitchAccountSucHaveChecked(string superSDKUid, string sdkUserId, string loginId, string loginKey)
    {
        Debug.Log("Platform SwitchAccount Suc");
        PlatformSDK.Instance.SuperSDKUid = superSDKUid;
        PlatformSDK.Instance.SdkUerId = sdkUserId;

        LoginAccountInfo loginInfo = new LoginAccountInfo();
        loginInfo.InitData(loginId, loginKey, sdkUserId);

        PlatformSDK.Instance.SetSwitchAccountState(loginInfo);
        ReloginTools.Relogin();
    }

    /// <summary>
    /// Performs the same cleanup as a logout: hide the float button if supported, reset login
    /// state, relog in.
    /// </summary>
    void OnSwitchAccountFail(String error_msg)
    {
        Debug.Log("Platform SwitchAccount Fail:" + error_msg);
        if (PlatformSDK.Instance.IsSupported("hideFloatButton"))
        {
            PlatformSDK.Instance.HideFloatButton();
        }
        PlatformSDK.Instance.ResetLoginState();
        ReloginTools.Relogin();
    }

    /// <summary>
    /// Closes the pay prompt page and asks PaymentManager to check the order.
    /// </summary>
    void OnPaySuc(SuperSDKPayInfo payInfo)
    {
        Debug.Log("Platform Pay Suc");
		UIGrowPayPage.ClosePushPayPage ();
        PaymentManager.Instance.CheckOrder(payInfo);
    }

    /// <summary>
    /// Re-shows the pay push page and reports the failed order. A cancel only re-shows the page
    /// without touching any order.
    /// </summary>
    void OnPayFail(SuperSDKPayInfo payInfo, String error_msg)
    {
        Debug.Log("Platform Pay Fail:" + error_msg);
		UIGrowPayPage.ShowPushPage (true);
        PaymentManager.Instance.FailOrder(payInfo);
    }

    void OnPayCancel()
    {
        Debug.Log("Platform Pay Cancel");
		UIGrowPayPage.ShowPushPage (true);
    }

    void OnEnterPlatformCenter()
    {
        Debug.Log("Platform Enter Platform Center");
    }

    void OnExitPlatformCenter()
    {
        Debug.Log("Platform Exit Platform Center");
    }

    void OnPausePage()
    {
        Debug.Log("Platform Pause Page");
    }

    /// <summary>
    /// The SDK exit page leads to quitting through ExitListener.
    /// </summary>
    void OnExitPage()
    {
        Debug.Log("Platform Exit Page");
        ExitListener.DoExitApplication();

    }

    void OnOpenShop()
    {
        Debug.Log("Platform Open Shop");
    }
}
