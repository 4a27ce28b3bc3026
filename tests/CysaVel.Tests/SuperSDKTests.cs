using System.Collections.Generic;
using LitJson;
using supersdkUnity;
using Xunit;

// The bridge hands its JSON straight to the Android helper object, which is not here; so these
// tests build the SuperSDKParams that init and pay build and read what SuperSDKJson.ParamsToJson
// makes of them, the string the helper would get.
public class SuperSDKTests
{
    [Fact]
    public void InitJsonCarriesTheFunctionAndEveryInitField()
    {
        SuperSDKInitInfo info = new SuperSDKInitInfo("app-7", "secret", null, "UI Root", "Pay Root", "UserCallBackFun", "PayCallBackFun");
        Dictionary<string, string> para = new Dictionary<string, string>();
        para.Add(SuperSDKDataKeys.InitInfo.APP_ID, info.getAppId());
        para.Add(SuperSDKDataKeys.InitInfo.APP_SECRET, info.getAppSecret());
        para.Add(SuperSDKDataKeys.InitInfo.PRIVATE_KEY, info.getPrivateKey());
        para.Add(SuperSDKDataKeys.InitInfo.GAME_OBJECT_FOR_USERCALLBACK, info.getGameObjectUserCallBack());
        para.Add(SuperSDKDataKeys.InitInfo.GAME_OBJECT_FOR_PAYCALLBACK, info.getGameObjectPayCallBack());
        para.Add(SuperSDKDataKeys.InitInfo.USERCALLBACK, info.getUserCallBackFun());
        para.Add(SuperSDKDataKeys.InitInfo.PAYCALLBACK, info.getPayCallBackFun());

        JsonData json = JsonMapper.ToObject(SuperSDKJson.ParamsToJson(new SuperSDKParams(SuperSDKDataKeys.Function.INIT, para)));

        Assert.Equal("init", (string)json["funName"]);
        JsonData param = json["param"];
        Assert.Equal(7, param.Count);
        Assert.Equal("app-7", (string)param["appId"]);
        Assert.Equal("secret", (string)param["appSecret"]);
        Assert.Null(param["privateKey"]);
        Assert.Equal("UI Root", (string)param["game_object_for_usercallback"]);
        Assert.Equal("Pay Root", (string)param["game_object_for_paycallback"]);
        Assert.Equal("UserCallBackFun", (string)param["usercallback"]);
        Assert.Equal("PayCallBackFun", (string)param["paycallback"]);
    }

    [Fact]
    public void PayJsonSendsNumbersAsTextAndKeepsNamesIntact()
    {
        SuperSDKPayment payment = new SuperSDKPayment("app_data", "ssdk-1", "g-9", 12, "李\"四", "r-5", 30, "880", "60 元宝", "p.60", 60, 6.5);
        Dictionary<string, string> para = new Dictionary<string, string>();
        para.Add(SuperSDKDataKeys.Payment.APP_DATA, payment.getAppData());
        para.Add(SuperSDKDataKeys.Payment.SUPERSDK_UID, payment.getUid());
        para.Add(SuperSDKDataKeys.Payment.GAME_UID, payment.getGameUid());
        para.Add(SuperSDKDataKeys.Payment.SERVER_ID, payment.getServerId().ToString());
        para.Add(SuperSDKDataKeys.Payment.ROLE_NAME, payment.getRoleName());
        para.Add(SuperSDKDataKeys.Payment.ROLE_GRADE, payment.getRoleGrade().ToString());
        para.Add(SuperSDKDataKeys.Payment.PRODUCT_NAME, payment.getProductName());
        para.Add(SuperSDKDataKeys.Payment.PRODUCT_COUNT, payment.getProductCount().ToString());
        para.Add(SuperSDKDataKeys.Payment.ORDER_AMOUNT, payment.getOrderAmount().ToString());
        para.Add(SuperSDKDataKeys.Payment.CP_ORDER_ID, string.Empty);

        JsonData json = JsonMapper.ToObject(SuperSDKJson.ParamsToJson(new SuperSDKParams(SuperSDKDataKeys.Function.PAY, para)));

        Assert.Equal("pay", (string)json["funName"]);
        JsonData param = json["param"];
        Assert.True(param["server_id"].IsString);
        Assert.Equal("12", (string)param["server_id"]);
        Assert.Equal("30", (string)param["role_grade"]);
        Assert.Equal("60", (string)param["product_count"]);
        Assert.Equal("6.5", (string)param["order_amount"]);
        Assert.Equal("李\"四", (string)param["role_name"]);
        Assert.Equal("60 元宝", (string)param["product_name"]);
        Assert.Equal("", (string)param["cp_order_id"]);
    }

    [Fact]
    public void PayResultWaitingForCheckIsReadAsFinishedWithItsOrder()
    {
        SuperSDKResultInfo result = SuperSDKJson.JsonToResultInfo(
            "{\"action\":2003,\"resData\":{\"status\":\"true\",\"data\":{\"order_id\":\"o-1\",\"order_amount\":6,\"product_id\":\"p.60\"}}}");

        Assert.Equal(SuperSDKPayAction.PayResultFinish, result.getPayAction());
        SuperSDKPayInfo payInfo = new SuperSDKPayInfo(result.resData);
        Assert.Equal("o-1", payInfo.getOrderId());
        Assert.Equal("6", payInfo.getOrderAmount());
        Assert.Equal("p.60", payInfo.getProductId());
        Assert.Null(payInfo.getPayTime());
    }
}
