// Stand-in for the phone's SuperSDK, the sign-in and billing service behind the Java class
// com.quavoria.supersdk.SuperSDKHelper, which is not here. It takes the JSON calls that the game's bridge sends
// ({"funName": name, "param": {...}}) and answers as the SDK does: a result {"action": code, "resData": {...}}
// sent to the GameObject and method that init named, on the frame loop, as UnitySendMessage does.
// Its values come from the data folder's supersdk.txt ("key=value" lines, '#' starts a comment): the SDK's
// user-defined values by their names (SSDK_CHANNEL_ID, ...) and "account", the channel account that logs in.
// Login asks the game server's login check (the loginReqUrl that the game hands over) for the account's app_data.
// No payment is ever made: every payment is answered unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace UnityEngine
{
    internal static class SuperSDKDevice
    {
        internal const string ClassName = "com.quavoria.supersdk.SuperSDKHelper";
        // SuperSDK's codes: init and login results, the pay failure, and the errors that go with them.
        const int InitSuccess = 1001, LoginSuccess = 1101, LoginFail = 1102, PayFail = 2002;
        const int GetUserInfoFailed = 10004, SdkPayFail = 10002;
        // The step that failed, as the SDK names it in an error: the pay result.
        const int UserPayResult = 1411;

        static string s_userObject, s_userMethod, s_payObject, s_payMethod;
        static string s_uid = string.Empty;
        static int s_orders;

        internal static void Call(string method, object[] args)
        {
            switch (method)
            {
                case "init": Init(Param(args)); break;
                case "login": Login(Param(args)); break;
                case "pay": Pay(Param(args)); break;
                case "release": s_uid = string.Empty; break;
            }
        }

        internal static string Ask(string method, object[] args)
        {
            if (method == "isLogin") return s_uid.Length > 0 ? "true" : "false";
            if (method == "getUserDefinedValue") return Setting((string)args[0]);
            return string.Empty;
        }

        static void Init(Dictionary<string, string> param)
        {
            s_userObject = Get(param, "game_object_for_usercallback");
            s_userMethod = Get(param, "usercallback");
            s_payObject = Get(param, "game_object_for_paycallback");
            s_payMethod = Get(param, "paycallback");
            Dictionary<string, string> data = new Dictionary<string, string> { { "channel_id", Setting("SSDK_CHANNEL_ID") } };
            Send(s_userObject, s_userMethod, InitSuccess, Result(true, data, null, null));
        }

        // The account logs in on the channel; the game server's login check gets it with the game's data and
        // answers the app_data (account_id, account_key) that the SDK hands back to the game.
        static void Login(Dictionary<string, string> param)
        {
            string channel = Setting("SSDK_CHANNEL_ID"), account = Setting("account");
            Dictionary<string, string> data = new Dictionary<string, string>
                { { "channel_id", channel }, { "sdk_uid", account }, { "supersdk_uid", channel + "_" + account } };
            try
            {
                Dictionary<string, string> check = new Dictionary<string, string>(data) { { "data", Get(param, "data") } };
                Dictionary<string, string> extra = new Dictionary<string, string> { { "app_data", Post(Get(param, "loginReqUrl"), Map(check)) } };
                s_uid = data["supersdk_uid"];
                Send(s_userObject, s_userMethod, LoginSuccess, Result(true, data, extra, null));
            }
            catch (Exception e)
            {
                Send(s_userObject, s_userMethod, LoginFail, Result(false, null, null, Error(GetUserInfoFailed, e.Message)));
            }
        }

        // The order is numbered and reported back with its fields, unpaid: its pay step failed.
        static void Pay(Dictionary<string, string> param)
        {
            param["order_id"] = "SSDK" + (++s_orders);
            Send(s_payObject, s_payMethod, PayFail, Result(false, param, null, Error(SdkPayFail, "no billing service here: the order is not paid", UserPayResult)));
        }

        static string Post(string url, string body)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = 10000;
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        // The device's own log (as the phone's system log): the game's switch of Unity's log does not close it.
        internal static void Log(string line) { Console.WriteLine(line); }

        // As UnitySendMessage: the object is looked up by name when the message is delivered, on the frame loop.
        static void Send(string objectName, string method, int action, string resData)
        {
            string json = "{\"action\":" + action + ",\"resData\":" + resData + "}";
            Log(ClassName + " answers " + objectName + "." + method + "(" + json + ")");
            StandInHost.AtFrameEnd(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go == null) Debug.LogError("SendMessage: object " + objectName + " not found!");
                else go.SendMessage(method, json, SendMessageOptions.RequireReceiver);
            });
        }

        static string Setting(string key)
        {
            string file = Path.Combine(StandInHost.DataFolder, "supersdk.txt");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && !line.TrimStart().StartsWith("#") && line.Substring(0, eq).Trim() == key) return line.Substring(eq + 1).Trim();
                }
            return string.Empty;
        }

        static Dictionary<string, string> Param(object[] args)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes((string)args[0]), XmlDictionaryReaderQuotas.Max))
                foreach (XElement e in XElement.Load(reader).Elements().Where(x => Key(x) == "param").SelectMany(x => x.Elements()))
                    param[Key(e)] = (string)e.Attribute("type") == "null" ? null : e.Value;
            return param;
        }

        // A JSON key that is no XML name is read as <item item="key">.
        static string Key(XElement e) { return (string)e.Attribute("item") ?? e.Name.LocalName; }

        static string Get(Dictionary<string, string> map, string key)
        {
            string value;
            return map.TryGetValue(key, out value) ? value : null;
        }

        static Dictionary<string, string> Error(int number, string message, int step = 0)
        {
            Dictionary<string, string> error = new Dictionary<string, string> { { "error_no", number.ToString() }, { "error_msg", message } };
            if (step != 0) error["action"] = step.ToString();
            return error;
        }

        static string Result(bool ok, Dictionary<string, string> data, Dictionary<string, string> extra, Dictionary<string, string> error)
        {
            StringBuilder b = new StringBuilder("{\"status\":").Append(Quote(ok ? "true" : "false"));
            if (data != null) b.Append(",\"data\":").Append(Map(data));
            if (extra != null) b.Append(",\"extra\":").Append(Map(extra));
            if (error != null) b.Append(",\"error\":").Append(Map(error));
            return b.Append('}').ToString();
        }

        static string Map(Dictionary<string, string> map)
        {
            return "{" + string.Join(",", map.Select(p => Quote(p.Key) + ":" + Quote(p.Value))) + "}";
        }

        static string Quote(string s)
        {
            if (s == null) return "null";
            StringBuilder b = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') b.Append('\\').Append(c);
                else if (c < ' ') b.AppendFormat("\\u{0:x4}", (int)c);
                else b.Append(c);
            }
            return b.Append('"').ToString();
        }
    }
}
