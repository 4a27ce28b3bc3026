/*
 * Declares TransactionData, one protobuf-net record of an order. It combines order ids, player and
 * server ids, payment ids, status strings, money amounts, three diamond counts, timestamps and
 * client details. Strings default to empty and numbers to zero, and any property equal to its
 * DefaultValue is left off the wire, so a freshly constructed instance serializes to an empty
 * message. Tags run 1 to 21, then 23 and 24, and anything received under another tag goes into the
 * extension object.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransactionData")]
  public class TransactionData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor lets protobuf-net create an instance before it fills
    /// the fields from the wire.
    /// </summary>
    public TransactionData() {}

    /// <summary>
    /// orderId and platformOrderId are separate strings at tags 1 and 6; this class does not tie
    /// one to the other.
    /// </summary>
    private string _orderId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    /// <summary>
    /// playerId is a long varint; 0 is the default and is not sent.
    /// </summary>
    private long _playerId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// serverId is an int, and TwosComplement writes a negative int as a ten-byte varint, the same
    /// width as a negative long.
    /// </summary>
    private int _serverId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    /// <summary>
    /// channelId here is free text, unlike ThirdPayInfo.channelId, which is an enum with values 1
    /// to 3.
    /// </summary>
    private string _channelId = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string channelId
    {
      get { return _channelId; }
      set { _channelId = value; }
    }
    private string _paymentId = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string paymentId
    {
      get { return _paymentId; }
      set { _paymentId = value; }
    }
    private string _platformOrderId = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"platformOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string platformOrderId
    {
      get { return _platformOrderId; }
      set { _platformOrderId = value; }
    }
    /// <summary>
    /// payStatus, and checkStatus at tag 20, are plain strings with no allowed set enforced here.
    /// An empty status cannot be told apart from a missing one after a round trip.
    /// </summary>
    private string _payStatus = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"payStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string payStatus
    {
      get { return _payStatus; }
      set { _payStatus = value; }
    }
    /// <summary>
    /// price and realGetMoney at tag 10 are doubles. Exactly 0.0 is the default and is omitted, so
    /// a zero price and an unset price read back alike.
    /// </summary>
    private double _price = default(double);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(double))]
    public double price
    {
      get { return _price; }
      set { _price = value; }
    }
    private string _moneyType = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"moneyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string moneyType
    {
      get { return _moneyType; }
      set { _moneyType = value; }
    }
    private double _realGetMoney = default(double);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"realGetMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(double))]
    public double realGetMoney
    {
      get { return _realGetMoney; }
      set { _realGetMoney = value; }
    }
    /// <summary>
    /// freeDiamond, payDiamond and chargeDiamond at tag 19 are independent longs; no total of them
    /// is computed or checked here.
    /// </summary>
    private long _freeDiamond = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"freeDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long freeDiamond
    {
      get { return _freeDiamond; }
      set { _freeDiamond = value; }
    }
    private long _payDiamond = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"payDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long payDiamond
    {
      get { return _payDiamond; }
      set { _payDiamond = value; }
    }
    /// <summary>
    /// startTime and endTime are plain longs with no unit or ordering check, so endTime may be
    /// below startTime or left at 0.
    /// </summary>
    private long _startTime = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private string _paymentName = string.Empty;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"paymentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string paymentName
    {
      get { return _paymentName; }
      set { _paymentName = value; }
    }
    /// <summary>
    /// clientIp, deviceId and version are opaque strings; this class neither parses nor validates
    /// them.
    /// </summary>
    private string _clientIp = string.Empty;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"clientIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string clientIp
    {
      get { return _clientIp; }
      set { _clientIp = value; }
    }
    private string _deviceId = string.Empty;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string deviceId
    {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    private string _version = string.Empty;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string version
    {
      get { return _version; }
      set { _version = value; }
    }
    private long _chargeDiamond = default(long);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"chargeDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long chargeDiamond
    {
      get { return _chargeDiamond; }
      set { _chargeDiamond = value; }
    }
    private string _checkStatus = string.Empty;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"checkStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string checkStatus
    {
      get { return _checkStatus; }
      set { _checkStatus = value; }
    }
    /// <summary>
    /// retryTimes starts at 0 and changes only when set. Because 0 is the default, a count that was
    /// never raised is not sent.
    /// </summary>
    private int _retryTimes = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"retryTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int retryTimes
    {
      get { return _retryTimes; }
      set { _retryTimes = value; }
    }
    /// <summary>
    /// Tag 23 follows tag 21 directly. Tag 22 has no property, so data received under it is held
    /// only in the extension object.
    /// </summary>
    private long _updateTime = default(long);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"updateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long updateTime
    {
      get { return _updateTime; }
      set { _updateTime = value; }
    }
    /// <summary>
    /// pushPayRewardId 0 is the default and is omitted, so a reader cannot tell 0 from a missing
    /// value.
    /// </summary>
    private int _pushPayRewardId = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"pushPayRewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pushPayRewardId
    {
      get { return _pushPayRewardId; }
      set { _pushPayRewardId = value; }
    }
  
    /// <summary>
    /// Holds tags this contract does not declare, so they are kept rather than lost when an
    /// instance is read and written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
