/*
 * Checks the JSON that the SDK bridge builds for init and pay, and how it parses a pay result.
 * SentToDevice replaces standard output with a buffer, runs the call and one frame, and then
 * parses the text inside the parentheses of the single log line for the named method. Console.Out
 * is always restored, even when the call throws.
 */
using System;
using System.IO;
using System.Linq;
using LitJson;
using supersdkUnity;
using UnityEngine;
using Xunit;

// The bridge hands its JSON to the Android helper object, which writes each call to the log, where these
// tests read the JSON that init and pay built.
public class SuperSDKTests
{
    static JsonData SentToDevice(string method, System.Action call)
    {
        StringWriter log = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(log);
        try
        {
            call();
            StandInHost.RunFrame(0f); // the device's answer goes out on the frame loop, here to no object
        }
        finally { Console.SetOut(old); }
        string prefix = "com.quavoria.supersdk.SuperSDKHelper." + method + "(";
        // Single fails on zero or several matching lines; TrimEnd drops the carriage return that
        // remains after splitting on '\n'.
        string line = log.ToString().Split('\n').Single(l => l.StartsWith(prefix)).TrimEnd('\r');
        // The length minus the prefix and minus 1 drops the closing ')'.
        return JsonMapper.ToObject(line.Substring(prefix.Length, line.Length - prefix.Length - 1));
    }

    [Fact]
    public void InitJsonCarriesTheFunctionAndEveryInitField()
    {
        // The null third argument is checked below as a JSON null under privateKey.
        SuperSDKInitInfo info = new SuperSDKInitInfo("app-7", "secret", null, "UI Root", "Pay Root", "UserCallBackFun", "PayCallBackFun");

        JsonData json = SentToDevice("init", () => SuperSDKUnity3D.init(info));

        Assert.Equal("init", (string)json["funName"]);
        JsonData param = json["param"];
        // Seven fields, one for each constructor argument.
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
        // The role name holds a quote and non-ASCII characters, which checks the escaping.
        SuperSDKPayment payment = new SuperSDKPayment("app_data", "ssdk-1", "g-9", 12, "李\"四", "r-5", 30, "880", "60 元宝", "p.60", 60, 6.5);

        JsonData json = SentToDevice("pay", () => SuperSDKUnity3D.pay(payment));

        Assert.Equal("pay", (string)json["funName"]);
        JsonData param = json["param"];
        // Numeric arguments are sent as JSON strings: server 12, grade 30, count 60 and amount
        // 6.5.
        Assert.True(param["server_id"].IsString);
        Assert.Equal("12", (string)param["server_id"]);
        Assert.Equal("30", (string)param["role_grade"]);
        Assert.Equal("60", (string)param["product_count"]);
        Assert.Equal("6.5", (string)param["order_amount"]);
        Assert.Equal("李\"四", (string)param["role_name"]);
        Assert.Equal("60 元宝", (string)param["product_name"]);
        // No order id is passed, and it is sent as an empty string.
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
        // The data has no pay time, so the getter returns null.
        Assert.Null(payInfo.getPayTime());
    }
}
