/*
 * Declares protobuf-net contracts for payment data. PaymentInfo is a flat record of a payment
 * option's ids, names, amounts and gift values. ThirdPayInfo pairs a RalvilorPayType channel with
 * a list of RalvilorPayInfo entries, each holding two ExchangeInfo messages of money text and
 * currency unit. Data nests from ThirdPayInfo to RalvilorPayInfo to ExchangeInfo, and each level
 * is written as a length-prefixed sub-message. Unrecognised tags at any level are kept in that
 * level's extension object.
 */
namespace CysaVel.PB
{
  /// <summary>
  /// Tag numbers jump from 1 to 4. A message carrying tags 2 or 3 still reads without error, and
  /// those values land in the extension object instead of a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PaymentInfo")]
  public class PaymentInfo : global::ProtoBuf.IExtensible
  {
    public PaymentInfo() {}

    /// <summary>
    /// String members all start as "", matching their DefaultValue, so any that remain empty are
    /// not serialized.
    /// </summary>
    private string _paymentId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string paymentId
    {
      get { return _paymentId; }
      set { _paymentId = value; }
    }
    private string _paymentType = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"paymentType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string paymentType
    {
      get { return _paymentType; }
      set { _paymentType = value; }
    }
    private double _money = default(double);
    /// <summary>
    /// money is a double here, while ExchangeInfo.money is a string, so moving a value between them
    /// needs a conversion. A money of exactly 0.0 is treated as the default and omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(double))]
    public double money
    {
      get { return _money; }
      set { _money = value; }
    }
    private string _moneyType = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"moneyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string moneyType
    {
      get { return _moneyType; }
      set { _moneyType = value; }
    }
    private long _charge = default(long);
    /// <summary>
    /// charge and free are independent long counts at tags 7 and 8. Nothing in this class relates
    /// them to money or giftRate.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"charge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long charge
    {
      get { return _charge; }
      set { _charge = value; }
    }
    private long _free = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long free
    {
      get { return _free; }
      set { _free = value; }
    }
    private string _paymentName = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"paymentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string paymentName
    {
      get { return _paymentName; }
      set { _paymentName = value; }
    }
    private string _paymentDesc = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"paymentDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string paymentDesc
    {
      get { return _paymentDesc; }
      set { _paymentDesc = value; }
    }
    private float _giftRate = default(float);
    /// <summary>
    /// A single-precision float in four fixed bytes, keeping about seven significant digits. 0f is
    /// the default and is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"giftRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float giftRate
    {
      get { return _giftRate; }
      set { _giftRate = value; }
    }
    private int _giftRemain = default(int);
    /// <summary>
    /// giftRemain is an int varint, so a negative count is written as ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"giftRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int giftRemain
    {
      get { return _giftRemain; }
      set { _giftRemain = value; }
    }
    private int _gangtaiType = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"gangtaiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int gangtaiType
    {
      get { return _gangtaiType; }
      set { _gangtaiType = value; }
    }
    private double _tureMoney = default(double);
    /// <summary>
    /// tureMoney and showDiscountMoney are doubles at tags 14 and 15. Like money, each is left out
    /// when it is exactly 0.0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"tureMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(double))]
    public double tureMoney
    {
      get { return _tureMoney; }
      set { _tureMoney = value; }
    }
    private double _showDiscountMoney = default(double);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"showDiscountMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(double))]
    public double showDiscountMoney
    {
      get { return _showDiscountMoney; }
      set { _showDiscountMoney = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no explicit constructor; the implicit one runs the field initializers, so channelId starts
  /// at value 1 and ralvilorPayInfos starts empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ThirdPayInfo")]
  public class ThirdPayInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// No member has value 0, so default(RalvilorPayType) is not a named value. The field
    /// initializer below avoids that by starting at 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RalvilorPayType")]
    public enum RalvilorPayType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"PAY_BLUE_CARD_VIETTEL", Value=1)]
      PAY_BLUE_CARD_VIETTEL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PAY_BLUE_CARD_VINAFONE", Value=2)]
      PAY_BLUE_CARD_VINAFONE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PAY_BLUE_CARD_MOBIFONE", Value=3)]
      PAY_BLUE_CARD_MOBIFONE = 3
    }
  
    /// <summary>
    /// Initialized to the same member named in DefaultValue, so a channel of value 1 is never
    /// written. A reader that sees no tag 1 keeps value 1, not 0.
    /// </summary>
    private ThirdPayInfo.RalvilorPayType _channelId = ThirdPayInfo.RalvilorPayType.PAY_BLUE_CARD_VIETTEL;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(ThirdPayInfo.RalvilorPayType.PAY_BLUE_CARD_VIETTEL)]
    public ThirdPayInfo.RalvilorPayType channelId
    {
      get { return _channelId; }
      set { _channelId = value; }
    }
    /// <summary>
    /// Readonly and never null. Each entry is written as its own length-prefixed tag-2 record, and
    /// deserializing into an existing instance appends entries after any already in the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.RalvilorPayInfo> _ralvilorPayInfos = new global::System.Collections.Generic.List<CysaVel.PB.RalvilorPayInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ralvilorPayInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.RalvilorPayInfo> ralvilorPayInfos
    {
      get { return _ralvilorPayInfos; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Holds two ExchangeInfo messages at tags 1 and 2; either may be null and is then absent from
  /// the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RalvilorPayInfo")]
  public class RalvilorPayInfo : global::ProtoBuf.IExtensible
  {
    public RalvilorPayInfo() {}

    /// <summary>
    /// leftInfo and rightInfo share one type and differ only by tag number. Swapping their tags in
    /// the contract would swap their meaning when reading existing data.
    /// </summary>
    private CysaVel.PB.ExchangeInfo _leftInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leftInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.ExchangeInfo leftInfo
    {
      get { return _leftInfo; }
      set { _leftInfo = value; }
    }
    private CysaVel.PB.ExchangeInfo _rightInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rightInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.ExchangeInfo rightInfo
    {
      get { return _rightInfo; }
      set { _rightInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Carries the amount as text rather than a number, so formatting and parsing it are left to
  /// whoever uses it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExchangeInfo")]
  public class ExchangeInfo : global::ProtoBuf.IExtensible
  {
    public ExchangeInfo() {}

    private string _money = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// An empty currencyUnit equals the default and is not written, so after a round trip an empty
    /// unit and a missing unit look the same.
    /// </summary>
    private string _currencyUnit = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currencyUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string currencyUnit
    {
      get { return _currencyUnit; }
      set { _currencyUnit = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
