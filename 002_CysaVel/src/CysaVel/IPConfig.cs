/*
 * Resolves which server host the client talks to and turns it into the API URL. ServerIp and
 * ServerDoamin first take a non-empty value from YCPlugin. Otherwise DeviceServerIp and
 * DeviceServerDoamin walk their own chain: the serverIp.txt setting read by GetEditorServerIp,
 * then the intranet flag from PlatformSDK, then the current edition, then a fallback. ServerPath
 * puts a host into the path template, bracketing it when YCPlugin reports it is not IPv4, and
 * SuperSDKUserCallBackUrl builds on ServerDoamin and ServerPath. Nothing is cached, so each
 * resolution re-reads the settings file.
 */
namespace CysaVel
{
    public class IPConfig
    {
        /// <summary>
        /// Template whose {0} slot receives the host, with any port, when ServerPath calls
        /// string.Format.
        /// </summary>
        public static string ServerPathFormat()
        {
            return "http://{0}/badperson/api";
        }

        public const bool isDebugBuild = false;

        /// <summary>
        /// The address set in the data folder's serverIp.txt, where there is one, comes first. Else an
        /// intranet flag of exactly "true" takes priority over the edition check; editions are
        /// checked in a fixed order and any other edition gets the last address.
        /// </summary>
        public static string DeviceServerIp()
        {
            string setting = GetEditorServerIp();
            if (!string.IsNullOrEmpty(setting))
            {
                return setting;
            }
            // The comparison is exact and case-sensitive, so a value such as "True" or " true"
            // falls through to the edition checks.
            string extraStr = PlatformSDK.Instance.GetUserDefinedValue("IsIntranet");
            if (extraStr == "true")
            {
                return "172.16.1.56:8080";
            }
            // Editions are tested one at a time, and the first match returns its address.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                return "203.0.113.1";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._FT))
            {
                return "203.0.113.2";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
            {
                return "203.0.113.3";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
            {
                return "203.0.113.4";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                return "203.0.113.5";
            }


            return "203.0.113.6";
        }

        /// <summary>
        /// Same precedence as DeviceServerIp: the setting, then intranet, then edition, then the default
        /// domain.
        /// </summary>
        public static string DeviceServerDoamin()
        {
            // GetEditorServerIp opens and scans serverIp.txt again on every call because its
            // result is not stored.
            string setting = GetEditorServerIp();
            if (!string.IsNullOrEmpty(setting))
            {
                return setting;
            }
            string extraStr = PlatformSDK.Instance.GetUserDefinedValue("IsIntranet");


            if (extraStr == "true")
            {
                return "172.16.1.56:8080";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                return "vn.gateway.example";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._FT))
            {
                return "ft.gateway.example";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
            {
                return "xm.gateway.example";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
            {
                return "yn.gateway.example";
            }
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                return "hg.gateway.example";
            }

            //没找到返回国服的
            return "cn.gateway.example";
        }

        /// <summary>
        /// A non-empty external IP from YCPlugin overrides everything, including serverIp.txt; a
        /// null or empty value falls back to DeviceServerIp.
        /// </summary>
        public static string ServerIp()
        {
            string ret = string.Empty;
            string extIp = YCPlugin.GetExternalIp();
            if (extIp != null && extIp.Length > 0)
            {
                ret = extIp;
            }
            else
            {
                ret = DeviceServerIp();
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as ServerIp but for the domain: a non-empty external domain from YCPlugin
        /// wins, otherwise DeviceServerDoamin decides.
        /// </summary>
        public static string ServerDoamin()
        {
            string ret = string.Empty;
            string extDoamin = YCPlugin.GetExternalDomain();
            if (extDoamin != null && extDoamin.Length > 0)
            {
                ret = extDoamin;
            }
            else
            {
                ret = DeviceServerDoamin();
            }

            return ret;
        }

        /// <summary>
        /// Places a host h into the path template. If YCPlugin.IsSupportIpv4(h) is false, h is
        /// replaced by "[" + YCPlugin.GetIpv6(h) + "]", because URL syntax requires brackets around
        /// IPv6 literals.
        /// </summary>
        public static string ServerPath(string ip)
        {
            string finalIp = ip;
            if (!YCPlugin.IsSupportIpv4(ip))
            {
                finalIp = "[" + YCPlugin.GetIpv6(ip) + "]";
            }

            return string.Format(ServerPathFormat(), finalIp);
        }


        /// <summary>
        /// Resolves the domain through ServerDoamin, builds its API path, then appends the SDK
        /// login-check route.
        /// </summary>
        public static string SuperSDKUserCallBackUrl()
        {
            return ServerPath(ServerDoamin()) + "/ssdk/login/check";
        }

        /// <summary>
        /// The server setting: the first line of the data folder's serverIp.txt that is not blank and not
        /// a comment, with any trailing // comment removed; null (unset) if no such file or line exists.
        /// </summary>
        static string GetEditorServerIp()
        {
            string resStr = null;
            string path = UnityEngine.Application.dataPath + "/serverIp.txt";
            if (!System.IO.File.Exists(path))
            {
                return null;
            }
            System.IO.FileStream fileStream = System.IO.File.OpenRead(path);
            System.IO.StreamReader stream = new System.IO.StreamReader(fileStream);
            string str = stream.ReadLine();
            while (str != null)
            {
                // The line is trimmed first so that indented comment lines are still caught by the
                // StartsWith check.
                str = str.Trim();
                if (!string.IsNullOrEmpty(str) && !str.StartsWith("//"))
                {
                    // Example: "host:8080 // test" yields "host:8080". Lines that start with //
                    // were already skipped, so commentIndex is never 0 here, and the > 0 test
                    // covers every inline comment.
                    int commentIndex = str.IndexOf("//");
                    if (commentIndex > 0)
                    {
                        resStr = str.Substring(0, commentIndex).Trim();
                    }
                    else
                    {
                        resStr = str;
                    }
                    // Only the first usable line is taken, and later lines are ignored.
                    break;
                }
                str = stream.ReadLine();
            }
            stream.Close();
            fileStream.Close();

            return resStr;
        }
    }
}
