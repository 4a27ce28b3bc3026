/// <summary>
/// Platform channel id strings; the values are identifiers and must be kept as they are.
/// </summary>
public class PlatformIdDefine
{
    public const string YingYongBao = "AND0052";

    /// <summary>
    /// 开发环境
    /// </summary>
    public const string Editor = "EDT0000";

    /// <summary>
    /// EFUN安卓
    /// </summary>
    public const string RalviLorAND = "AND2001";

    /// <summary>
    /// EFUN苹果
    /// </summary>
    public const string RalviLorIOS = "IOS2001";


    /// <summary>
    /// 飞天谷谷歌支付
    /// </summary>
    public const string FTGooglePay = "AND3002";

    /// <summary>
    /// 飞天GAS支付
    /// </summary>
    public const string FTGashMyCard = "AND3001";


    /// <summary>
    /// 信马安卓
    /// </summary>
    public const string XinMaAND = "AND5001";


    /// <summary>
    /// OPPO
    /// </summary>
    public const string OPPOAND = "AND0033";


    /// <summary>
    /// 三六零
    /// </summary>
    public const string ChangWei360AND = "AND0091";


    /// <summary>
    /// 海鸽谷歌支付
    /// </summary>
    public const string HgGoogleAND = "AND7001_1";


    /// <summary>
    /// IOS瑞吉
    /// </summary>
    public const string RuiJiIOS = "IOS0013_6";


    /// <summary>
    /// IOS爱思助手
    /// </summary>
    public const string iToolsIOS = "IOS0014";


    /// <summary>
    /// IOS鸡腿
    /// </summary>
    public const string JiTuoIOS = "IOS0015";


    /// <summary>
    /// IOS芝麻
    /// </summary>
    public const string ZhiJianIOS = "IOS0016";


    /// <summary>
    /// IOS安趣
    /// </summary>
    public const string AnQuIOS = "IOS0009";


}
