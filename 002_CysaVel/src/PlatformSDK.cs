/*
 * Wraps the SuperSDK Unity bindings behind one lazily created singleton that the game calls for
 * channel setup, login, payment, data reporting and platform-specific extras. Almost every entry
 * point first checks IsDefaultPlatform, which compares the cached channel id with "EDT0000", and
 * returns early or uses a local fallback when they match. Otherwise it builds a string dictionary
 * and hands it to SuperSDKUnity3D. InitSDK must run before DoLogin or DoOtherLogin, because it
 * stores the user callback URL they send as "loginReqUrl". The role-reporting methods snapshot
 * player, server and union state into a LitJson object, and SubmitData flattens that object into
 * the key set the SDK's "submitData" call expects.
 */
using CysaVel;
using System.Collections.Generic;
using UnityEngine;
using supersdkUnity;
using System;
using CysaVel.UI;

/// <summary>
/// Holds the login session (SuperSDK uid, SDK user id, pending account switch) and the cached
/// channel id. The channel id decides which branch every method takes, so any change to it changes
/// behaviour across the whole class.
/// </summary>
public class PlatformSDK
{
    #region 属性
    //访问类的唯一实例
    public static PlatformSDK Instance
    {
        // Creates the instance on first access and runs Init before returning it. After Release
        // the field is null again, so the next access builds a fresh object and re-reads the
        // channel id.
        get
        {
            if (m_instance == null)
            {
                m_instance = new PlatformSDK();
                m_instance.Init();
            }
            return m_instance;
        }
    }
    // 释放唯一实例
    public static void Release()
    {
        // Destory runs before the field is cleared, so the SDK release and the TaskIds reset
        // happen on the old instance. Calling Release when no instance exists only sets the field
        // to null.
        if (m_instance != null)
        {
            m_instance.Destory();
        }
        m_instance = null;
    }
    private void Init()
    {
    }
    private void Destory()
    {
        // Teardown is delegated to ReleaseSDK. On the default channel that method returns at once,
        // so nothing is released there.
        ReleaseSDK();
    }
    // 渠道id
    public string PlatformId
    {
        get
        {
            // A null m_platformId means the value has not been read yet. The SDK is queried once
            // and the result is cached for the life of the instance. Later changes on the SDK side
            // are not seen until Release discards the instance.
            if (m_platformId == null)
            {
                try
                {
                    // "SSDK_CHANNEL_ID" is the user-defined key that carries the channel id. A
                    // null or empty answer falls back to DefaultPlatformId, which makes
                    // IsDefaultPlatform true.
                    String str = supersdkUnity.SuperSDKUnity3D.getUserDefinedValue("SSDK_CHANNEL_ID");
                    if (str == null || str.Length == 0)
                    {
                        m_platformId = DefaultPlatformId;
                    }
                    else
                    {
                        m_platformId = str;
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log("get Error:" + ex.Message);
                    // Any exception from the binding also falls back to the default id, so the
                    // game runs as the default channel rather than failing.
                    m_platformId = DefaultPlatformId;
                }
                Debug.Log("get platform_id:" + m_platformId);
            }
            return m_platformId;
        }
        set
        {
            // The setter re-queries the SDK instead of using the cached id. The new value is
            // stored only when that raw channel id is exactly "AND0091". For any other channel the
            // assignment is silently dropped, and a failed query is only logged.
            try
            {
                String str = supersdkUnity.SuperSDKUnity3D.getUserDefinedValue("SSDK_CHANNEL_ID");
                if (str == "AND0091")
                {
                    // Overwriting the cache changes every later IsPlatformId, PlatformGroup and
                    // IsDefaultPlatform result on this instance.
                    m_platformId = value;
                    Debug.Log("set platform_id:" + m_platformId);
                }
            }
            catch (Exception ex)
            {
                Debug.Log("set Error:" + ex.Message);
            }
        }
    }
    public string GetUserDefinedValue(string str)
    {
        try
        {
            // Null, empty and exception all map to string.Empty, so callers never receive null and
            // only need to test the length. The IsHaveKeFu and IsShow* switches below rely on
            // this.
            String result = supersdkUnity.SuperSDKUnity3D.getUserDefinedValue(str);
            if (result == null || result.Length == 0)
            {
                return string.Empty;
            }
            return result;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
    // 默认渠道Id
    public string DefaultPlatformId
    {
        get
        {
            return "EDT0000";
        }
    }
    // 渠道组
    public PlatformGroupEnum PlatformGroup
    {
        get
        {
            string platformId = PlatformId;
            if (platformId.StartsWith("AND"))
            {
                return PlatformGroupEnum.Android;
            }
            else if (platformId.StartsWith("IOSYY"))
            {
                return PlatformGroupEnum.JailBreak;
            }
            else if (platformId.StartsWith("IOS"))
            {
                return PlatformGroupEnum.AppStore;
            }
            else if (platformId.StartsWith("EDT"))
            {
                return PlatformGroupEnum.Test;
            }
            else
            {
                return PlatformGroupEnum.Unkown;
            }
        }
    }
    //VersionName
    public String VersionName
    {
        get
        {
            String version = string.Empty;
            // The default channel returns an empty string without touching the SDK. Elsewhere a
            // null version name from the SDK also becomes empty.
            if (!IsDefaultPlatform)
            {
                String result = supersdkUnity.SuperSDKUnity3D.getVersionName();
                if (result != null)
                {
                    version = result;
                }
            }
            return version;
        }
    }
    // 超级帐号登录用户Id
    public string SuperSDKUid
    {
        get { return m_superSDKUid; }
        set { m_superSDKUid = value; }
    }
    // SDK 帐号登录返回的UserId
    public string SdkUerId
    {
        get { return m_sdkUserId; }
        set { m_sdkUserId = value; }
    }
    public bool IsInitSuc
    {
        get { return m_initSuc; }
        set { m_initSuc = value; }
    }
    //是否切换账号
    public bool IsSwitchAccount
    {
        get
        {
            return m_isSwitchAccount;
        }
    }
    //账号切换信息
    public LoginAccountInfo SwitchAccountInfo
    {
        get
        {
            return m_switchAccountInfo;
        }

    }
    //设置切换账号状态
    public void SetSwitchAccountState(LoginAccountInfo info)
    {
        // The flag and the info are set together here and cleared together in
        // ResetSwitchAccountState, so IsSwitchAccount is true exactly while SwitchAccountInfo
        // holds the value passed in.
        m_isSwitchAccount = true;
        m_switchAccountInfo = info;
    }
    //重置切换账号状态
    public void ResetSwitchAccountState()
    {
        m_isSwitchAccount = false;
        m_switchAccountInfo = null;

    }
    // 运行在是否默认的渠道
    public bool IsDefaultPlatform
    {
        get
        {
            // Both sides come from the cached PlatformId, so this is true when the SDK reported no
            // channel id, when the query threw, or when the channel id really is "EDT0000".
            return (PlatformId.CompareTo(DefaultPlatformId) == 0);
        }
    }
    #endregion

    #region 成员方法
    //渠道SDK 初始化
    public void InitSDK()
    {
        // Once IsInitSuc is true, repeated calls do nothing.
        if(IsInitSuc){
            return ;
        }

        Debug.Log("Platform Init id:" + PlatformId);
        // Only the default channel sets IsInitSuc here. On SDK channels this method leaves it
        // false, so it stays false until something assigns the public setter, and until then every
        // call runs SuperSDKUnity3D.init again.
        if (IsDefaultPlatform)
        {
            // 默认渠道 不用做任何初始化
            IsInitSuc = true;
            return;
        }
        // DoLogin and DoOtherLogin read m_userCallBackUrl. If login runs before this line, they
        // send the initial empty string as "loginReqUrl".
        m_userCallBackUrl = IPConfig.SuperSDKUserCallBackUrl();

        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("appId", "YOUR_APP_ID");//这些信息请根据SDK文档填充
        dict.Add("appSecret", "YOUR_APP_SECRET");
        dict.Add("privateKey", "YOUR_PRIVATE_KEY");
        // The SDK reports user and pay results by messaging the GameObject named here, calling the
        // method names given by "usercallback" and "paycallback". Renaming that object or those
        // methods would cut off the callbacks.
        dict.Add("game_object_for_usercallback", "UI Root");//渠道用户系统SDK回调的GameObject名称
        dict.Add("game_object_for_paycallback", "UI Root");//渠道支付SDK回调的GameObject名称
        dict.Add("usercallback", "UserCallBackFun");
        dict.Add("paycallback", "PayCallBackFun");
        // Each key is added once to a new dictionary, so Add cannot hit a duplicate here.
        SuperSDKUnity3D.init(dict);
    }

    // 释放渠道SDK资源
    public void ReleaseSDK()
    {
        // On the default channel nothing is released and TaskIds is left as it is.
        if (IsDefaultPlatform)
        {
            return;
        }
        supersdkUnity.SuperSDKUnity3D.release();

        // Clearing TaskIds and setting it to null makes HgUnlock_archievement reload the id list
        // from config on its next use.
        if (TaskIds != null)
        {
            TaskIds.Clear();
        }
        TaskIds = null;
    }

    //是否支持某些功能
    public bool IsSupported(string supportName)
    {
        // The default channel reports every feature as unsupported. Because of this, UserSwitch
        // does nothing there.
        if (IsDefaultPlatform)
        {
            return false;
        }
        return supersdkUnity.SuperSDKUnity3D.isSupported(supportName);
    }
    //是否有退出弹窗（EnterPlatform是否执行）
    public bool IsHasExitDialog()
    {
        if (IsDefaultPlatform)
        {
            return false;
        }
        return supersdkUnity.SuperSDKUnity3D.hasExitDialog();
    }

    //渠道SDK登录
    public void Login()
    {
        Debug.Log("Platform Login");
        // Three paths: the default channel signs in through EditorAccount, "AND0052" only opens
        // its own login page, and every other channel goes straight to the SDK login.
        if (IsDefaultPlatform)
        {
            //默认帐号
            EditorAccount.Instance.Login();
        }
        else
        {
            if (IsPlatformId("AND0052"))
            {
                //应用宝 调用应用宝登陆界面
                LoginUIManager.Instance.GetLoginPage().ShowYYBLogin();
            }
            else
            {
                // 渠道SDK
                DoLogin();
            }
        }
    }
    //应用宝 微信登陆
    public void YYBWeChatLogin()
    {
        Debug.Log("Platform Login WeChat");
        // YYBWeChatLogin and YYBQQLogin act only on "AND0052". The first uses the standard SDK
        // login, and the second uses the SDK's "otherLogin" call with the same parameters.
        if (IsPlatformId("AND0052"))
        {
            DoLogin();
        }
    }
    //应用宝 QQ登陆
    public void YYBQQLogin()
    {
        Debug.Log("Platform Login QQ");
        if (IsPlatformId("AND0052"))
        {
            DoOtherLogin();
        }
    }
    private void DoLogin()
    {
        // The payload is a JSON object holding one "deviceKey" entry, serialised to a string and
        // passed as "data" alongside the callback URL.
        LitJson.JsonData jdata = new LitJson.JsonData();
        jdata["deviceKey"] = DeviceInfo.DeviceIdentifier();
        string str = jdata.ToJson();

        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("loginReqUrl", m_userCallBackUrl);
        paramMap.Add("data", str);
        SuperSDKUnity3D.login(paramMap);
    }
    private void DoOtherLogin()
    {
        LitJson.JsonData jdata = new LitJson.JsonData();
        jdata["deviceKey"] = DeviceInfo.DeviceIdentifier();
        string str = jdata.ToJson();

        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("loginReqUrl", m_userCallBackUrl);
        paramMap.Add("data", str);
        // Same request as DoLogin, but routed through the generic call API under "otherLogin"
        // instead of SuperSDKUnity3D.login.
        SuperSDKUnity3D.call("otherLogin", paramMap);
    }
            
    //游戏注销退出账号
    public void Logout()
    {
        Debug.Log("Platform Logout");
        // Logout and SwitchAccount do not touch local session fields. Any uid reset is left to
        // ResetLoginState.
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("logout");
    }
    //游戏切换账号
    public void SwitchAccount()
    {
        Debug.Log("Platform switchAccount");
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("switchAccount");
    }
    //重新登录
    public void ResetLoginState()
    {
        // Clearing the uid makes IsLoginState false. On the default channel it returns first, so
        // the uid there is kept.
        if (IsDefaultPlatform)
        {
            return;
        }
        Debug.Log("Platform resetLoginState");
        //清空超级帐号用户Id
        m_superSDKUid = string.Empty;
    }
    public bool IsLoginState()
    {
        // Both null and empty count as logged out. For example, "" gives false and "12345" gives
        // true.
        return (m_superSDKUid != null) && (m_superSDKUid.CompareTo(string.Empty) != 0);
    }
    public bool IsPayNeedMask()
    {
        string[] payColseInter = new string[0];
        return IsPlatformId(payColseInter);
    }
    //渠道SDK支付
    public bool Pay(PaymentItem paymentItem, string order, string payNoticeUrl, string pointcardpayway = null)
    {
        Debug.Log("Platform Pay");
		// Returns false only on the default channel. Any other channel returns true once the
		// request is handed to the SDK, so true means "sent", not "paid".
		if (IsDefaultPlatform)
        {
            return false;
        }

        //修改马甲 木有订单信息的原因
        if (IsPayNeedMask())
        {
            TipsMananger.Instance.CreatNetConnectingTip();
        }

        // These lines read CurPlayer and CurServer without null checks, so a player and a server
        // must already be loaded before Pay is called.
        string gameUid = UserManager.Instance.CurPlayer.Uid.ToString();
        string serverId = LoginManager.Instance.CurServer.ServerId.ToString();
        string roleName = UserManager.Instance.CurPlayer.NickName;
        string roleId = UserManager.Instance.CurPlayer.Uid.ToString();
        string roleGrade = UserManager.Instance.CurPlayer.Level.ToString();
        string roleBalance = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString();
        string productName = paymentItem.Name;
        string productId = paymentItem.Id;
        string productCount = paymentItem.ChargeRuby.ToString();
        string orderAmount = paymentItem.TrueMoney.ToString();
        string currencyType = paymentItem.MoneyType.ToString();

        if (IsPlatformId("AND2001"))
        {
            Debug.Log("当前渠道是EFunAND");
        }
        if (IsPlatformId("IOS2001"))
        {
            Debug.Log("当前渠道是EFunIOS");
        }
        // A null order is only logged. It is still added below as the "cp_order_id" value, since a
        // dictionary accepts null values.
        if (order == null)
        {
            Debug.Log("没有订单信息");
        }
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        // "app_data" is always the literal string "app_data".
        paramMap.Add("cp_order_id", order);//唯一订单号
        paramMap.Add("app_data", "app_data");
        paramMap.Add("supersdk_uid", m_superSDKUid);
        paramMap.Add("game_uid", gameUid);
        paramMap.Add("server_id", serverId);
        paramMap.Add("role_name", roleName);
        paramMap.Add("role_id", roleId);
        paramMap.Add("role_grade", roleGrade);
        paramMap.Add("role_balance", roleBalance);
        paramMap.Add("product_name", productName);
        paramMap.Add("product_id", productId);
        paramMap.Add("product_count", productCount);
        paramMap.Add("order_amount", orderAmount);

        // "notice_url" is sent only for a non-null, non-empty URL. Otherwise the key is left out
        // entirely.
        if(payNoticeUrl != null && payNoticeUrl.Length > 0){
            paramMap.Add("notice_url", payNoticeUrl);
        }

        // For the two channel ids below, an explicit pointcardpayway wins; if it is null, the
        // store default is used ("google_pay" on AND2001, "appstore" on IOS2001). Because the ids
        // are exclusive, "payment_type" is added at most once.
        if (IsPlatformId("AND2001"))
        {
            if (pointcardpayway != null)
            {
                Debug.Log("RalviLorAND   点卡支付方式 " + pointcardpayway);
                paramMap.Add("payment_type", pointcardpayway);
            }
            else
            {
                Debug.Log("RalviLorAND 谷歌支付");
                paramMap.Add("payment_type", "google_pay");
            }
        }
        else if (IsPlatformId("IOS2001"))
        {
            if (pointcardpayway != null)
            {
                Debug.Log("RalviLorAND   点卡支付方式 " + pointcardpayway);
                paramMap.Add("payment_type", pointcardpayway);
            }
            else
            {
                Debug.Log("RalviLorAND AppStore");
                paramMap.Add("payment_type", "appstore");
            }
        }

		// On "AND3002" the payment type is sent as an empty string. This id cannot also match the
		// branches above, so Add does not collide.
		if (IsPlatformId("AND3002"))
        {
            Debug.Log("FT GOOGLEPAY");
			paramMap.Add("payment_type","");
		}

        paramMap.Add("currency_type", currencyType);
        SuperSDKUnity3D.pay(paramMap);
        return true;
    }
    //太游
    public void RalvilorAds()
    {
        LogFact.Inst().LogMsg("send  RalvilorAds");

        // This method has no channel or default-platform check, so it sends the "showAdsWall"
        // extend call on every channel.
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext","showAdsWall");
        supersdkUnity.SuperSDKUnity3D.call("extend_call",paramMap);
    }
    //新妈广告
    public void XinMaAds(bool isNoEnter)
    {
        if (Instance.IsPlatformId("AND5001"))
        {
            LogFact.Inst().LogMsg("send  XinMaAds");

            Dictionary<string, string> paramMap = new Dictionary<string, string>();
            paramMap.Add("ext", "showAdsWall");
            // bool.ToString yields "True" or "False" with a capital letter. This is not the
            // lowercase "true"/"false" that HGAllowPushFlag sends.
            paramMap.Add("callBeforeLogin", isNoEnter.ToString());
            supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
        }
    }

    public void XinMadisply()
    {
        // Acts only on "AND5001". Any other channel returns without a call.
        if (Instance.IsPlatformId("AND5001"))
        {
            LogFact.Inst().LogMsg("send  XinMadisply");

            Dictionary<string, string> paramMap = new Dictionary<string, string>();
            paramMap.Add("ext", "disply_ads");
            supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
        }

    }
    //角色创建 --> 渠道  角色进入大厅
    public void SubmitData_CreateRole()
    {
        // The CreateRole, Login, LevelUp and ChangeVipLevel reports share this snapshot and differ
        // in their "ext" tag and extra fields. None of them check CurPlayer for null, so they need
        // a loaded player.
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        // If no union post model exists for PostId, "roleUnionPost" stays empty, and SubmitData
        // still sends "partyRoleName" with that empty value.
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业	
        tempData["ext"] = "CreateRole";
        // The division is integer division on Int64, so the remainder is dropped. For example,
        // 1500000000123 becomes 1500000000.
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        SubmitData(tempData);
    }
    //角色上线/登陆游戏 --> 渠道 角色登陆游戏
    public void SubmitData_Login()
    {
        // Same fields as SubmitData_CreateRole, with "ext" set to "login".
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业	
        tempData["ext"] = "login";
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        SubmitData(tempData);
    }
    //完成任务上报
    public void SubmitData_Suc_Task(string taskid, string taskname, string taskstage)
    {
        // Only "AND0052" reports tasks. The snapshot carries no role fields, so SubmitData sends
        // roleId, roleName and the other role keys as empty strings.
        if (!IsPlatformId("AND0052")) return;
        //TLOG 任务上报
        Debug.Log("Platform Tlog Task SubmitData");
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["task_id"] = taskid;//任务id
        tempData["task_name"] = taskname;//任务名称
        tempData["status"] = taskstage;//状态

        tempData["ext"] = "complete_task";
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        SubmitData(tempData);
    }

    //完成教学任务上报
    public void SubmitData_YNCompleteTutorial(string taskid, string taskstage)
    {
        // Sent only when the current language type is _YN, and sent directly through "submitData"
        // without passing through SubmitData. So unlike the other reports it also runs on the
        // default channel.
        if (!Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
        {
            return;
        }

        Debug.Log("Platform SubmitData_YNCompleteTutorial ");
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("tutorial_id", taskid.ToString());
        // Only the exact string "1" counts as complete. "0", "2" or null all give "false". The
        // value sent is the fixed label followed by that word.
        string isComplete = (taskstage == "1") ? "true" : "false";
        paramMap.Add("complete", "完成情况：" + isComplete);
        paramMap.Add("ext", "completeTutorial");
        supersdkUnity.SuperSDKUnity3D.call("submitData",paramMap);
    }
    //角色获得头衔
    public void SubmitData_Obtain_Honor(string honorid, string honorname)
    {
        //TLOG 头衔获得上报
        if (!IsPlatformId("AND0052"))
        {
            return;
        }
        // Like the task report, this only runs on "AND0052" and leaves the role fields empty, so
        // SubmitData sends them blank.
        Debug.Log("Platform Tlog Honor SubmitData");
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["honor_id"] = honorid;//头衔id
        tempData["honor_name"] = honorname; //头衔名称

        tempData["ext"] = "obtain_honor";
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        SubmitData(tempData);
    }

    //角色升级--> 渠道  角色升级
    public void SubmitData_LevelUp()
    {
        // This is the only report that sets "roleLevelUpTime", so it is the only one where
        // SubmitData adds "role_level_up_time".
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        // The time comes from the server clock helper, not the device clock.
        tempData["roleLevelUpTime"] = ServerTimerTool.ServerUtcNowSecond.ToString();//角色升级事件截
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业	
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime/1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        tempData["ext"] = "LevelUp";
        SubmitData(tempData);
    }
    //角色退出游戏 --> 渠道退出游戏
    public void SubmitData_Exit()
    {
        // Exit, CreateOrder and Pay reports are skipped when there is no player yet or its data is
        // not initialised, so they can be called early without failing.
        if (null == UserManager.Instance.CurPlayer || !UserManager.Instance.CurPlayer.IsInitData)
        {
            return;
        }
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        tempData["ext"] = "Exit";
        SubmitData(tempData);
    }
    //角色创建订单 --> 渠道 创建角色支付订单
    public void SubmitData_CreateOrder(string orderId, PaymentItem payItem)
    {
        if (null == UserManager.Instance.CurPlayer || !UserManager.Instance.CurPlayer.IsInitData)
        {
            return;
        }
        // Same role snapshot as the other reports, plus order fields read from payItem.
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        // These order fields are non-empty here, so SubmitData adds orderAmount, orderId,
        // currency, productId, virtualProductCount and productName.
        tempData["orderAmount"] = payItem.TrueMoney.ToString();
        tempData["orderId"] = orderId;
        tempData["currency"] = payItem.MoneyType.ToString();
        tempData["productId"] = payItem.Id;
        tempData["chargeRuby"] = payItem.ChargeRuby.ToString();
        tempData["productName"] = payItem.Name;
        tempData["currentRuby"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString();
        // The channel id doubles as the order type and is sent as "orderType".
        tempData["orderType"] = PlatformId;
        tempData["ext"] = "CreateOrder";
        SubmitData(tempData);
    }
    //角色正式支付 成功 --> 渠道 充值
    public void SubmitData_Pay(string orderId, PaymentItem payItem)
    {
        if (null == UserManager.Instance.CurPlayer || !UserManager.Instance.CurPlayer.IsInitData)
        {
            return;
        }
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        tempData["orderAmount"] = payItem.TrueMoney.ToString();
        tempData["orderId"] = orderId;
        tempData["currency"] = payItem.MoneyType.ToString();
        tempData["productId"] = payItem.Id;
        tempData["chargeRuby"] = payItem.ChargeRuby.ToString();
        tempData["productName"] = payItem.Name;
        tempData["currentRuby"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString();
        tempData["orderType"] = PlatformId;
        // "Gold" is the fallback: GrowthPlan maps to "Growup", Once maps to "Gold", and any other
        // type also stays "Gold".
        string productCategory = "Gold";
        switch (payItem.Type)
        {
            case PaymentItem.TypeEnum.GrowthPlan:
                productCategory = "Growup";
                break;
            case PaymentItem.TypeEnum.Once:
                productCategory = "Gold";
                break;
        }
        // Only this report fills "product_category". For every other report SubmitData sends that
        // key with an empty value.
        tempData["product_category"] = productCategory;
        tempData["ext"] = "Pay";
        SubmitData(tempData);
	}

    //角色vip提升
    public void SubmitData_ChangeVipLevel()
    {
        // The VIP level-up report sends the same snapshot as SubmitData_CreateRole under the
        // "VipLevelUp" tag, and like it assumes a loaded player.
        LitJson.JsonData tempData = new LitJson.JsonData();
        tempData["roleId"] = UserManager.Instance.CurPlayer.Uid.ToString(); //角色ID
        tempData["roleName"] = UserManager.Instance.CurPlayer.NickName;//角色昵称
        tempData["zoneId"] = LoginManager.Instance.CurServer.ServerId.ToString();//服务器ID
        tempData["zoneName"] = LoginManager.Instance.CurServer.ServerName; //服务器名称
        tempData["roleBalance"] = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby).ToString(); //账户余额
        tempData["vipLevel"] = UserManager.Instance.CurPlayer.VipLevel.ToString();//VIP等级
        tempData["roleUnion"] = UserManager.Instance.CurPlayer.UnionName;//角色所在工会
        tempData["roleLevel"] = UserManager.Instance.CurPlayer.Level;//角色等级
        tempData["roleUnionId"] = UserManager.Instance.CurPlayer.UnionId; //角色所在工会ID
        tempData["roleUnionPostId"] = (int)UserManager.Instance.CurPlayer.PostId;//角色在工会中的职业id
        String tempUnionName = string.Empty;
        DictUnionPositionName.Model positionModel = UnionManager.Instance.UnionPostModel(UserManager.Instance.CurPlayer.PostId);
        if (positionModel != null)
        {
            tempUnionName = positionModel.post_desc;
        }
        tempData["roleUnionPost"] = tempUnionName;//角色在工会中的职业
        tempData["ext"] = "VipLevelUp";
        Int64 createRoleTime = (UserManager.Instance.CreateRoleTime / 1000);
        tempData["roleCreateTime"] = createRoleTime.ToString();
        SubmitData(tempData);
    }
    /// <summary>
    /// 角色数据统计接口
    /// 不同的扩展接口功能所需要上报的字段不同，详细的参数说明，请查看扩展接口的上报数据内容说明文档。
    /// 下列参数中，不需要传入值的参数，可以不进行Dictionary类型的注册。
    /// </summary>
    /// <param name="jsondata"></param>
    private void SubmitData(LitJson.JsonData jsondata)
    {
        Debug.Log("Platform SubmitData");
        // The default channel stops here after logging, so none of the SubmitData_* builders reach
        // the SDK there.
        if (IsDefaultPlatform)
        {
            return;
        }
        // 角色Id
        string roleId = GetJsonDataString("roleId", jsondata);
        // 角色名
        string roleName = GetJsonDataString("roleName", jsondata);
        // 角色等级
        string roleLevel = GetJsonDataString("roleLevel", jsondata);
        // 服务器Id
        string zoneId = GetJsonDataString("zoneId", jsondata);
        // 服务器名称
        string zoneName = GetJsonDataString("zoneName", jsondata);
        // 角色余额（充值币余额）
        string roleBalance = GetJsonDataString("roleBalance", jsondata);
        // vip等级
        string vipLevel = GetJsonDataString("vipLevel", jsondata);
        // 角色公会名称
        string roleUnion = GetJsonDataString("roleUnion", jsondata);
        // 角色创建时间
        string roleCreateTime = GetJsonDataString("roleCreateTime", jsondata);
        // 统计数据类型
        string ext = GetJsonDataString("ext", jsondata);
        // 角色所在公会 ID
        string roleUnionId = GetJsonDataString("roleUnionId", jsondata);
        // 角色在公会中的身份ID
        string roleUnionPostId = GetJsonDataString("roleUnionPostId", jsondata);
        // 角色在公会中的身份名称
        string roleUnionPost = GetJsonDataString("roleUnionPost", jsondata);
        // 角色升级时间
        string roleLevelUpTime = GetJsonDataString("roleLevelUpTime", jsondata);
        // 订单金额
        string orderAmount = GetJsonDataString("orderAmount", jsondata);
        // 订单Id
        string orderId = GetJsonDataString("orderId", jsondata);
        // 货币（金额的货币）
        string currency = GetJsonDataString("currency", jsondata);
        // 产品Id（自身游戏内产品Id）
        string productId = GetJsonDataString("productId", jsondata);
        // 游戏币数量（充值兑换虚拟币或者游戏币的数量）
        string chargeRuby = GetJsonDataString("chargeRuby", jsondata);
        // 产品名称（充值商品“月卡”）
        string productName = GetJsonDataString("productName", jsondata);
        //当前拥有的游戏币数量（角色当前真实的游戏货币）
        string currentRuby = GetJsonDataString("currentRuby", jsondata);
        //订单流水方式
        string orderType = GetJsonDataString("orderType", jsondata);

        //任务id
        string taskid = GetJsonDataString("task_id", jsondata);
        //任务积累
        string taskname = GetJsonDataString("task_name", jsondata);
        //任务状态
        string taskstage = GetJsonDataString("status", jsondata);
        //头衔id
        string honorid = GetJsonDataString("honor_id", jsondata);
        //头衔名称
        string honorname = GetJsonDataString("honor_name", jsondata);

        //加入商品第四级消费排名
        string productCategory = GetJsonDataString("product_category", jsondata);
        // Keys missing from the JSON come back as empty strings from GetJsonDataString.
        // Unconditional keys are therefore always present, blank if not set, while the
        // length-checked keys below are omitted when blank.
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
    
        // Task and honor keys are always added. Role reports send them blank, and task and honor
        // reports send the role keys blank.
        paramMap.Add("task_id", taskid);//任务id
        paramMap.Add("task_name", taskname);//任务名称
        paramMap.Add("status", taskstage);//状态
        //头衔id
        paramMap.Add("honor_id", honorid);
        //头衔名称
        paramMap.Add("honor_name", honorname);

        paramMap.Add("roleId", roleId);
        paramMap.Add("roleName", roleName);
        paramMap.Add("roleLevel", roleLevel);
        paramMap.Add("roleBalance", roleBalance);
        // Some input keys are sent under new names: vipLevel becomes "roleVip", roleCreateTime
        // becomes "role_create_time", chargeRuby becomes "virtualProductCount", and currentRuby
        // becomes "virtualCurrencyAmount".
        paramMap.Add("roleVip", vipLevel);
        paramMap.Add("zoneId", zoneId);
        paramMap.Add("zoneName", zoneName);
        paramMap.Add("role_create_time", roleCreateTime);
        // Gender, age, profession, power and friend list are fixed literal values and do not come
        // from the JSON.
        paramMap.Add("userGender", "2");
        paramMap.Add("userAge", "-1");
        paramMap.Add("userType", PlatformId); //游戏内用户在渠道中的类型
        // The union name and level-up time are added only when non-empty. An empty union name
        // means "partyName" is absent, while "partyId" below is always sent.
        if (roleUnion.Length > 0)
        {
            paramMap.Add("partyName", roleUnion);// 工会名
        }
        if (roleLevelUpTime.Length > 0)
        {
            paramMap.Add("role_level_up_time", roleLevelUpTime);// 角色升级时间
        }
        paramMap.Add("partyId", roleUnionId);// 工会编号Id
        paramMap.Add("partyRoleId", roleUnionPostId); // 工会角色Id
        paramMap.Add("partyRoleName", roleUnionPost); // 工会角色名
        paramMap.Add("professionId", "角色职业ID"); //角色职业Id
        paramMap.Add("professionName", "角色职业名称");// 角色职业名称
        paramMap.Add("power", "0");// 角色战斗力
        paramMap.Add("friendList", "好友列表");// 好友列表
        // The order fields are filled only by the CreateOrder and Pay reports, so other reports
        // omit all of them.
        if (orderAmount.Length > 0)
        {
            paramMap.Add("orderAmount", orderAmount); // 支付总金额数
        }
        if (orderId.Length > 0)
        {
            paramMap.Add("orderId", orderId);
        }
        if (currency.Length > 0)
        {
            paramMap.Add("currency", currency);// 货币
        }
        if (productId.Length > 0)
        {
            paramMap.Add("productId", productId);// 产品Id（游戏提供给运营商的产品Id）
        }
        if (chargeRuby.Length > 0)
        {
            paramMap.Add("virtualProductCount", chargeRuby);// 商城产品数
        }
        if (productName.Length > 0)
        {
            paramMap.Add("productName", productName);// 商品名
        }
        if (currentRuby.Length > 0)
        {
            //角色当前拥有的充值币数量
            paramMap.Add("virtualCurrencyAmount", currentRuby);
        }
        if (orderType.Length > 0)
        {
            paramMap.Add("orderType", orderType);// 订单流水方式
        }

        //加入商品第四级消费排名
        paramMap.Add("product_category", productCategory);

        // 扩展类型
        paramMap.Add("ext", ext);// 为角色数据统计类型，调用的统计扩展类型
        // Every key is added exactly once to a new dictionary, so no Add here can throw for a
        // duplicate.
        supersdkUnity.SuperSDKUnity3D.call("submitData", paramMap);
    }
    private string GetJsonDataString(string key, LitJson.JsonData d)
    {
        // Missing keys yield string.Empty instead of throwing. Numeric entries such as roleLevel
        // are turned into their digit string through JsonData.ToString, for example 35 becomes
        // "35".
        string valueStr = string.Empty;
        if(d.Keys.Contains(key)){
            valueStr = d[key].ToString();
        }
        return valueStr;
    }
    /// <summary>
    /// 进入平台
    /// 该方法作用：唤起SDK中心接口中进入平台的方法
    /// </summary>
    public void EnterPlatform()
    {
        Debug.Log("Platform EnterPlatform");
        // EnterPlatform, Exit, HideFloatButton, RealNameRegister and AntiAddictionQuery all follow
        // one pattern: no-op on the default channel, otherwise a bare SDK call by name.
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("enterPlatform");
    }
    /// <summary>
    /// 退出SDK系统
    /// </summary>
    public void Exit()
    {
        Debug.Log("Platform Exit");
        if (IsDefaultPlatform)
        {
            return;
        }
        //退出时执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("exit");
    }
    /* 显示浮动按钮 */
    public void ShowFloatButton()
    {
        Debug.Log("Platform ShowFloatButton");
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        // The float button is always requested at the top-left position.
        paramMap.Add("position","topLeft");
        supersdkUnity.SuperSDKUnity3D.call("showFloatButton",paramMap);
    }
    /* 隐藏浮动按钮 */
    public void HideFloatButton()
    {
        Debug.Log("Platform HideFloatButton");
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("hideFloatButton");
    }
    /*实名注册*/
    public void RealNameRegister()
    {
        Debug.Log("Platform RealNameRegister");
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("realNameRegister");
    }
    /*防沉迷查询*/
    public void AntiAddictionQuery()
    {
        Debug.Log("Platform AntiAddictionQuery");
        if (IsDefaultPlatform)
        {
            return;
        }
        //执行渠道SDK接口
        supersdkUnity.SuperSDKUnity3D.call("antiAddictionQuery");
    }

    //Facebook 邀请
    public void FacebookInvite()
    {
        Debug.Log("Platform FacebookInvite");
        if (IsDefaultPlatform)
        {
            return;
        }
    }
    //分享（Twitter、LINE、Facebook）
    public void Share()
    {
        Debug.Log("Platform Share");
        if (IsDefaultPlatform)
        {
            return;
        }
    }
    /* SuperSDK内存初始化 */
    public void SuperSDKMemoryInit()
    {
    }
    #region 个推
    
    //jpush
    public void JPushInit()
    {
        try
        {
            // "init" must come before "setListener". The listener JSON names the GameObject and
            // method that receive plugin callbacks. If either step throws, the method only logs a
            // warning and the rest is skipped.
            supersdkUnity.SuperSDKPlugin.callNoReturn("JPush", "init", "true");
            Dictionary<string, string> paramMap = new Dictionary<string, string>();
            paramMap.Add("UNITY_OBJ", "UI Root");
            paramMap.Add("UNITY_PLUGIN_CALLBACK", "JPushCallBack");
            // SuperSDKJson.DictionaryToJson turns the two-entry map into the JSON string the
            // plugin call expects.
            supersdkUnity.SuperSDKPlugin.callNoReturn("JPush", "setListener", supersdkUnity.SuperSDKJson.DictionaryToJson(paramMap));
        }catch(Exception){
            Debug.LogWarning ("JPushInit Exception");
        }
    }

    //设置别名
    public void JPushSetAlias(string alias)
    {
        try
        {
            // Exceptions are swallowed, so a failed alias set gives only a warning and the caller
            // is never told.
            supersdkUnity.SuperSDKPlugin.callNoReturn("JPush", "setAlias", alias);
        }catch(Exception){
            Debug.LogWarning ("JPushSetAlias Exception");
        }
    }
    public void SubmitDeviceinfoPlugin(){
        try
        {
        }catch(Exception){
            Debug.LogWarning ("SubmitDeviceinfoPlugin Exception");
        }
    }
    public void SplashPluginInit(){
        try
        {
            // Shows the SuperSDK splash plugin. As with the other plugin calls, failures are
            // logged and ignored.
            supersdkUnity.SuperSDKPlugin.callNoReturn("SuperSDKSplash", "display");
        }catch(Exception){
            Debug.LogWarning ("SplashPluginInit Exception");
        }
    }
    //jpush-end
    #endregion

    #region 市场发布公共开关
    //临时审核
    public bool IsTempAuditHide()
    {
        return false;
    }
    //不隐藏VIP（主机平台登录：隐藏VIP）
    public bool IsSpecialChannelHide()
    {
        // True for exactly these five channel ids and false for all others, including the default
        // channel.
        if (IsPlatformId("IOS0013_6") || IsPlatformId("IOS0014") || IsPlatformId("IOS0015") || IsPlatformId("IOS0016") || IsPlatformId("IOS0009"))
        {
            return true;
        }
        return false;
    }

    //是否有客服
    public bool IsHaveKeFu()
    {
        // Support is on for the default channel and for the _VN and _XM language builds. Otherwise
        // it depends on the channel's "KEFU" user-defined value.
        if (IsDefaultPlatform)
        {
            return true;
        }

        if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM)){
            return true;
        }

        // Any non-empty value turns the feature on, whatever its content. GetUserDefinedValue
        // never returns null, so in practice only the length matters.
        String str = GetUserDefinedValue("KEFU");
        if (str == null || str.Length == 0)
        {
            return false;
        }
        return true;
    }
    //是否显示个人中心
    public bool IsShowUserCenter()
    {
        if (IsDefaultPlatform)
        {
            return false;
        }
        // IsShowUserCenter, IsShowSwitchAccount and IsIgnoreLoginFailMsg use the same rule: off on
        // the default channel, otherwise on whenever their key has any non-empty value.
        String str = GetUserDefinedValue("SHOW_USER_CENTER");
        if (str == null || str.Length == 0)
        {
            return false;
        }
        return true;
    }
    //是否显示切换账号
    public bool IsShowSwitchAccount()
    {
        if (IsDefaultPlatform)
        {
            return false;
        }
        String str = GetUserDefinedValue("SHOW_SWITCH_ACCOUNT");
        if (str == null || str.Length == 0)
        {
            return false;
        }
        return true;
    }

    public bool IsUseAppRestar()
    {
        if (IsDefaultPlatform)
        {
            return false;
        }
        string use = GetUserDefinedValue("USE_RESTAR_APP");
        // Only an empty value or the exact lowercase "false" disables this. "FALSE", "0" or "no"
        // all count as enabled.
        if (string.IsNullOrEmpty(use) || use == "false")
        {
            return false;
        }
        return true;
    }

    public bool IsUseSDKRestart()
    {
        if (IsDefaultPlatform)
        {
            return false;
        }
        // Same rule as IsUseAppRestar, applied to the "USE_SDK_RESTART" key.
        string use = GetUserDefinedValue("USE_SDK_RESTART");
        if (string.IsNullOrEmpty(use) || use == "false")
        {
            return false;
        }
        return true;
    }

    public bool IsIgnoreLoginFailMsg()
    {
        if (IsDefaultPlatform)
        {
            return false;
        }
        string str = GetUserDefinedValue("NOT_LOGIN_FAIL_MSG");
        if (str == null || str.Length == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Queries the SDK directly, without the default-channel guard, to decide whether to issue
    /// releaseSDK first. It then restarts through the SDK when USE_SDK_RESTART is enabled, or
    /// otherwise through WebViewManager. On the default channel IsUseSDKRestart is false, so the
    /// WebViewManager path is taken.
    /// </summary>
    public void RestarApp()
    {
        // 释放渠道sdk
        if (SuperSDKUnity3D.isSupported(SuperSDKApi.Name.releaseSDK.ToString()))
        {
            SuperSDKUnity3D.call(SuperSDKApi.Name.releaseSDK.ToString());
        }

        if (IsUseSDKRestart())
        {
            SuperSDKUnity3D.restartApp();
        }
        else
        {
            WebViewManager.Restart(string.Empty);
        }
    }

    #endregion

    #region 渠道判断
    public bool IsPlatformId(string platformId)
    {
        // Exact, case-sensitive match against the cached id. A null argument throws, because
        // CompareTo is called on it.
        return (platformId.CompareTo(PlatformId) == 0);
    }
    public bool IsPlatformId(string[] platformIds)
    {
        // Returns at the first match. An empty array gives false.
        for (int i = 0; i < platformIds.Length; ++i)
        {
            if (IsPlatformId(platformIds[i]))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 特殊渠道 特殊处理
    public void UserSwitch()
    {
        // Prefers a real account switch. If only logout is supported it logs out instead, and if
        // neither is supported nothing happens.
        if (Instance.IsSupported(SuperSDKApi.Name.switchAccount.ToString()))
        {
            Instance.SwitchAccount();
        }
        else if (Instance.IsSupported("logout"))
        {
            Instance.Logout();
        }
    }

    public void HGShowForum()
    {
        //韩国论坛
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext", "naverCafe");
        supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
    }
    public void HGAllowPushFlag(bool allowPush)
    {
        //渠道推送开关
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext", "push");
        // The plain push flag is sent as lowercase "true"/"false".
        paramMap.Add("pushFlag", (allowPush == true) ? "true" : "false");
        supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
    }
    public void HGAllowPushFlagAtNight(bool allowPush)
    {
        //渠道推送开关（夜晚时间）
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext", "pushNight");
        // The night flag is sent as "Yes"/"No", not "true"/"false".
        paramMap.Add("nightPushFlag", (allowPush == true) ? "Yes" : "No");
        supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
    }


    /// <summary>
    /// Sends the "getVIPGrade" extend call only on "AND0033". Any result must come back through the
    /// SDK callback, because this method returns nothing.
    /// </summary>
    public void OPPOGetVipLevel()
    {
        //OPPO vip 等级
        if (IsPlatformId("AND0033"))
        {
            Debug.Log("Platform OPPOGetVip");
            Dictionary<string, string> paramMap = new Dictionary<string, string>();
            paramMap.Add("ext", "getVIPGrade");
            supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
        }
    }
    public void HgSplashOver()
    {
        //海马splash 动画结束
        Debug.Log("Platform HgSplashOver");
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext", "splash");
        // HgSplashOver and HgUpdateRes send a single "ext" tag through "submitData" without a
        // default-channel check.
        supersdkUnity.SuperSDKUnity3D.call("submitData", paramMap);
    }
    public void HgUpdateRes()
    {
        //海马splash 资源更新
        Debug.Log("Platform HgUpdateRes");
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext", "resource_update");
        supersdkUnity.SuperSDKUnity3D.call("submitData", paramMap);
    }
    public void HgSetPushIcon()
    {
        //海马 推送图标 通知栏 
        Debug.Log("Platform HgSetPushIcon");
        Dictionary<string, string> paramMap = new Dictionary<string, string>();
        paramMap.Add("ext", "push_icon");
        paramMap.Add("small_push_icon", "push_icon.png");
        paramMap.Add("large_push_icon", "push_icon.png");
        supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
    }
    /// <summary>
    /// Null until first needed. It is filled once from config and kept until ReleaseSDK sets it
    /// back to null.
    /// </summary>
    private List<Int32> TaskIds = null;
    public void HgUnlock_archievement(Int32 taskId)
    {

        //谷歌目标达成上报
        if (IsPlatformId("AND7001_1"))
        {
            // The list of allowed task ids is read from config only on the first call for this
            // channel.
            if (TaskIds == null)
            {
                TaskIds = new List<Int32>(ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.Hgarchievement));
            }
            // A task must be both listed in config and mapped in the switch below. An id that is
            // in config but has no case leaves tid empty, so nothing is sent.
            if (TaskIds != null && TaskIds.Contains(taskId))
            {
                string tid = string.Empty;
                // Each of the six task ids maps to one fixed code string, which is sent unchanged
                // as "archievement1".
                switch (taskId)
                {
                    case 200201:
                        tid = "CgkI49ux1M8HEAIQAw";
                        break;
                    case 201401:
                        tid = "CgkI49ux1M8HEAIQBA";
                        break;
                    case 200101:
                        tid = "CgkI49ux1M8HEAIQBQ";
                        break;
                    case 200701:
                        tid = "CgkI49ux1M8HEAIQBg";
                        break;
                    case 201001:
                        tid = "CgkI49ux1M8HEAIQBw";
                        break;
                    case 200901:
                        tid = "CgkI49ux1M8HEAIQCA";
                        break;
                }
                if (tid != string.Empty)
                {
                    Debug.Log("Platform HgUnlock_archievement   taskid：" + taskId + "code:" + tid);
                    Dictionary<string, string> paramMap = new Dictionary<string, string>();
                    paramMap.Add("archievement1", tid);
                    paramMap.Add("ext", "unlock_archievement");
                    supersdkUnity.SuperSDKUnity3D.call("extend_call", paramMap);
                }
            }
        }
    }
    #endregion
    #endregion

    #region -- 变量

    /// <summary>
    /// Backing field for Instance. It is cleared by Release.
    /// </summary>
    private static PlatformSDK m_instance; // 静态变量m_instance 用于保存类唯一性实例
    private bool m_initSuc;
    /// <summary>
    /// Empty until InitSDK fills it from IPConfig. The login requests send whatever it holds at
    /// call time.
    /// </summary>
    private string m_userCallBackUrl = string.Empty;
    /// <summary>
    /// Empty means logged out for IsLoginState. Pay sends it as "supersdk_uid".
    /// </summary>
    private string m_superSDKUid = string.Empty;
    private string m_sdkUserId = string.Empty;

    /// <summary>
    /// Null is the "not read yet" marker for the PlatformId getter. An empty string is never
    /// stored, because empty input falls back to the default id.
    /// </summary>
    private string m_platformId = null;
    //账号切换状态
    private bool m_isSwitchAccount = false;
    /// <summary>
    /// Changed only by SetSwitchAccountState and ResetSwitchAccountState, together with
    /// m_isSwitchAccount.
    /// </summary>
    private LoginAccountInfo m_switchAccountInfo = null;
    #endregion
}
