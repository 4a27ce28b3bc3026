/*
 * Protobuf-net contracts for a payment window. PaymentWindowInfo carries a show flag, gift and
 * product names, an int gift type, an npcType string and a repeated list of PaymentWindowOne
 * entries. Each PaymentWindowOne holds a payment id, a repeated SelectedItem list, an int price, a
 * money type string and a canBuy flag. Serialization walks from PaymentWindowInfo into each
 * PaymentWindowOne and then into its items. Values of false, 0 and empty string are omitted on
 * write, so a false canBuy or a price of 0 carries no bytes.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"PaymentWindowInfo")]
  [global::System.Serializable]
  public class PaymentWindowInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A false value is not written, so a reader cannot tell an explicit false from an absent flag.
    /// </summary>
    private bool _show = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool show
    {
      get { return _show; }
      set { _show = value; }
    }

    /// <summary>
    /// Length-prefixed UTF-8 text at tag 2. Empty is skipped, and the initializer keeps the value
    /// non-null after a read.
    /// </summary>
    private string _giftName = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string giftName
    {
      get { return _giftName; }
      set { _giftName = value; }
    }

    private string _productName = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"productName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string productName
    {
      get { return _productName; }
      set { _productName = value; }
    }

    /// <summary>
    /// A giftType of 0 is omitted and reads back as 0. The values carry no meaning in this code.
    /// </summary>
    private int _giftType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"giftType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int giftType
    {
      get { return _giftType; }
      set { _giftType = value; }
    }

    /// <summary>
    /// Each entry is a full PaymentWindowOne message at tag 5, appended in order into this get-only
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.PaymentWindowOne> _one = new global::System.Collections.Generic.List<CysaVel.PB.PaymentWindowOne>();
    [global::ProtoBuf.ProtoMember(5, Name=@"one", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.PaymentWindowOne> one
    {
      get { return _one; }
    }
  
    /// <summary>
    /// Stored as a string at tag 6. Empty text is not serialized.
    /// </summary>
    private string _npcType = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"npcType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string npcType
    {
      get { return _npcType; }
      set { _npcType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"PaymentWindowOne")]
  [global::System.Serializable]
  public class PaymentWindowOne : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The payment id is a string, not an int. An empty id is omitted and restored as string.Empty.
    /// </summary>
    private string _paymentId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string paymentId
    {
      get { return _paymentId; }
      set { _paymentId = value; }
    }

    /// <summary>
    /// Repeated SelectedItem messages at tag 2, kept in payload order and appended into the
    /// existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.SelectedItem> _item = new global::System.Collections.Generic.List<CysaVel.PB.SelectedItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.SelectedItem> item
    {
      get { return _item; }
    }

    /// <summary>
    /// An int varint at tag 3. A price of 0 is not written, and a negative price would take ten
    /// bytes under TwosComplement.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }

    /// <summary>
    /// This is a separate string from price. Empty text is skipped on write.
    /// </summary>
    private string _moneyType = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"moneyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string moneyType
    {
      get { return _moneyType; }
      set { _moneyType = value; }
    }

    /// <summary>
    /// A false canBuy is omitted and reads back as false from the initializer.
    /// </summary>
    private bool _canBuy = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"canBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool canBuy
    {
      get { return _canBuy; }
      set { _canBuy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
