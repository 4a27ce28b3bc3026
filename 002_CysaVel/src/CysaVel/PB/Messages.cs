/*
 * Declares protobuf-net message contracts for monthly status, order creation and checking,
 * push-pay checks and cancels, and activity lists, growth plans and recharge gifts. Each class is
 * a property bag with no logic of its own. The ProtoMember numbers fix each message's wire layout,
 * and protobuf-net builds an instance with the public constructor and fills it from those
 * attributes. Members equal to their DefaultValue are left out of the output, and list members are
 * exposed only through getters, so reads append into the existing list. Classes come in CS- and
 * SC-prefixed pairs that share a suffix, and each keeps an extension holder for fields it does not
 * declare.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMonthStatus")]
    public partial class SCMonthStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs this public parameterless constructor to create an empty instance
        /// before reading. Every member starts at zero, an empty string or an empty list, so any
        /// field missing from the input keeps that value.
        /// </summary>
        public SCMonthStatus() {}
        
        /// <summary>
        /// Field 1 with TwosComplement is a plain varint. A value of 300 is written as tag byte
        /// 0x08 ((1&lt;&lt;3)|0) followed by 0xAC 0x02. A negative value always takes ten bytes
        /// because no zigzag step is applied. Because IsRequired is false and the DefaultValue is
        /// 0, a zero value is not written at all.
        /// </summary>
        private long _month1EndTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"month1EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long month1EndTime
        {
            get { return _month1EndTime; }
            set { _month1EndTime = value; }
        }
        /// <summary>
        /// This mirrors month1EndTime on field 2 (tag byte 0x10). The two end times are
        /// independent, and nothing here checks their order or range.
        /// </summary>
        private long _month2EndTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"month2EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long month2EndTime
        {
            get { return _month2EndTime; }
            set { _month2EndTime = value; }
        }
        /// <summary>
        /// The field starts as an empty string, so a message that omits field 3 reads back as ""
        /// rather than null. An empty string matches the DefaultValue and is not sent. A five-byte
        /// UTF-8 value costs seven bytes on the wire: tag 0x1A, length 0x05, then the five bytes.
        /// </summary>
        private string _month1Status = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"month1Status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string month1Status
        {
            get { return _month1Status; }
            set { _month1Status = value; }
        }
        /// <summary>
        /// This has the same shape as month1Status, on field 4 (tag 0x22). The text is not
        /// validated or restricted to a set of values here.
        /// </summary>
        private string _month2Status = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"month2Status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string month2Status
        {
            get { return _month2Status; }
            set { _month2Status = value; }
        }
        /// <summary>
        /// The int counters on fields 5 to 9 and 11 to 13 are all varints that are dropped when
        /// zero. As a result, a receiver cannot tell an explicit zero from a field that was never
        /// set.
        /// </summary>
        private int _claimed1Diamond = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"claimed1Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int claimed1Diamond
        {
            get { return _claimed1Diamond; }
            set { _claimed1Diamond = value; }
        }
        /// <summary>
        /// The tag byte for field 6 is 0x30 ((6&lt;&lt;3)|0). Like the other counters, it accepts
        /// negative values, and each of those costs ten bytes.
        /// </summary>
        private int _once1Diamond = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"once1Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int once1Diamond
        {
            get { return _once1Diamond; }
            set { _once1Diamond = value; }
        }
        /// <summary>
        /// No relation between all1Diamond, claimed1Diamond and once1Diamond is enforced in this
        /// class. Any combination, including claimed greater than all, serializes as given.
        /// </summary>
        private int _all1Diamond = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"all1Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int all1Diamond
        {
            get { return _all1Diamond; }
            set { _all1Diamond = value; }
        }
        /// <summary>
        /// Fields 8, 9 and 11 are the by-name counterparts of fields 5, 6 and 7. Field 10 is taken
        /// by monthList, so the second trio is not numbered contiguously.
        /// </summary>
        private int _claimed2Diamond = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"claimed2Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int claimed2Diamond
        {
            get { return _claimed2Diamond; }
            set { _claimed2Diamond = value; }
        }
        private int _once2Diamond = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"once2Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int once2Diamond
        {
            get { return _once2Diamond; }
            set { _once2Diamond = value; }
        }
        /// <summary>
        /// The list instance is created once and can never be replaced, so callers and the
        /// serializer add to it or clear it through the getter. Each PaymentInfo is written as its
        /// own length-delimited field-10 entry (tag 0x52), and an empty list writes nothing.
        /// Reading into an instance that already holds items appends to them instead of replacing
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.PaymentInfo> _monthList = new global::System.Collections.Generic.List<global::CysaVel.PB.PaymentInfo>();
        [global::ProtoBuf.ProtoMember(10, Name=@"monthList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.PaymentInfo> monthList
        {
            get { return _monthList; }
        }
      
        /// <summary>
        /// This comes after monthList in the source to match field number 11. Source order has no
        /// effect on the encoding; only the ProtoMember number decides where and how a value is
        /// written.
        /// </summary>
        private int _all2Diamond = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"all2Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int all2Diamond
        {
            get { return _all2Diamond; }
            set { _all2Diamond = value; }
        }
        /// <summary>
        /// needDiamond1 and needDiamond2 sit on fields 12 and 13. Like the other counters, they are
        /// separate ints with no cross-checks.
        /// </summary>
        private int _needDiamond1 = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"needDiamond1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int needDiamond1
        {
            get { return _needDiamond1; }
            set { _needDiamond1 = value; }
        }
        private int _needDiamond2 = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"needDiamond2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int needDiamond2
        {
            get { return _needDiamond2; }
            set { _needDiamond2 = value; }
        }
        /// <summary>
        /// FixedSize writes the float as four little-endian IEEE bytes after tag 0x75
        /// ((14&lt;&lt;3)|5), so any nonzero rate costs five bytes and 0f is omitted. Single
        /// precision keeps about seven significant digits, so 0.1f reads back as the nearest float
        /// rather than exactly 0.1.
        /// </summary>
        private float _paymentRate;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"paymentRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float paymentRate
        {
            get { return _paymentRate; }
            set { _paymentRate = value; }
        }
        /// <summary>
        /// This holder is allocated lazily for fields whose numbers this contract does not declare.
        /// protobuf-net stores such fields here on read and writes them back on the next write, so
        /// data from a wider schema survives a pass through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This delegates to Extensible.GetExtensionObject, which creates the holder only when
        /// createIfMissing is true. The ref parameter lets the helper assign the private field in
        /// place, so later calls see the same holder.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSClaimMonth")]
    public partial class CSClaimMonth : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The message carries a single string. An instance with cardType left as "" serializes to
        /// zero bytes.
        /// </summary>
        public CSClaimMonth() {}
        
        /// <summary>
        /// Field 1 is length-delimited (tag 0x0A). Any string, including one the receiver does not
        /// expect, passes through without checks at this level.
        /// </summary>
        private string _cardType = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string cardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCClaimMonth")]
    public partial class SCClaimMonth : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The message carries only the gain list. An instance with an empty list encodes to
        /// nothing apart from any stored extension data.
        /// </summary>
        public SCClaimMonth() {}
        
        /// <summary>
        /// The property has no setter, so code that reuses an instance must clear gain before
        /// filling it again. Otherwise the earlier SingleObject entries stay and are written
        /// alongside the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _gain = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();
        [global::ProtoBuf.ProtoMember(1, Name=@"gain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> gain
        {
            get { return _gain; }
        }
      
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGenerateOrderEditor")]
    public partial class CSGenerateOrderEditor : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field numbers jump from 2 to 10 and then 11, and numbers 3 to 9 are unassigned. A peer
        /// that sends any of those numbers has them kept in the extension holder rather than mapped
        /// to a property.
        /// </summary>
        public CSGenerateOrderEditor() {}
        
        /// <summary>
        /// Field 1 uses tag 0x0A. An empty paymentId is simply not sent, so the receiver sees ""
        /// whether it was left empty or never set.
        /// </summary>
        private string _paymentId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string paymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }
        /// <summary>
        /// Field 2 uses tag 0x12. It is an independent string with the same empty-means-absent rule
        /// as paymentId.
        /// </summary>
        private string _platformId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }
        /// <summary>
        /// This starts null, and its DefaultValue is also null, so nothing goes out on field 10
        /// until a DeviceInfo is assigned. Once one is set, it is written length-delimited (tag
        /// 0x52) even if all of its own fields are defaults; in that case the encoding is just the
        /// tag and a zero length.
        /// </summary>
        private global::CysaVel.PB.DeviceInfo _deviceInfo;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(global::CysaVel.PB.DeviceInfo))]
        public global::CysaVel.PB.DeviceInfo deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
        /// <summary>
        /// Field 11 uses tag 0x5A. Because an empty string is omitted, leaving pushPayRewardId as
        /// "" sends nothing for it.
        /// </summary>
        private string _pushPayRewardId = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pushPayRewardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string pushPayRewardId
        {
            get { return _pushPayRewardId; }
            set { _pushPayRewardId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGenerateOrderEditor")]
    public partial class SCGenerateOrderEditor : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This follows the same layout pattern as the CS variant: two strings on fields 1 and 2
        /// and a nested message on field 10. Only the types and names of the members differ.
        /// </summary>
        public SCGenerateOrderEditor() {}
        
        private string _orderId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        /// <summary>
        /// This is carried as plain text on field 2 (tag 0x12). Its format is not checked here, and
        /// "" is not sent.
        /// </summary>
        private string _payNoticeUrl = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payNoticeUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string payNoticeUrl
        {
            get { return _payNoticeUrl; }
            set { _payNoticeUrl = value; }
        }
    
        /// <summary>
        /// This stays null after a read whenever field 10 was absent, so code that reads an
        /// incoming message has to handle null before touching its members.
        /// </summary>
        private global::CysaVel.PB.TransactionData _transactionData;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"transactionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(global::CysaVel.PB.TransactionData))]
        public global::CysaVel.PB.TransactionData transactionData
        {
            get { return _transactionData; }
            set { _transactionData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCheckOrderEditor")]
    public partial class CSCheckOrderEditor : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This class uses fields 1 and 3 and leaves 2 unassigned. A field 2 arriving from a peer
        /// lands in the extension holder.
        /// </summary>
        public CSCheckOrderEditor() {}
        
        /// <summary>
        /// orderId is field 1 (tag 0x0A). It shares the name orderId and field number 1 with
        /// SCGenerateOrderEditor, so the string encodes identically in both messages.
        /// </summary>
        private string _orderId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
    
        /// <summary>
        /// The nested payInfo is length-delimited on field 3, with tag 0x1A ((3&lt;&lt;3)|2). It is
        /// null until assigned, and null is not written.
        /// </summary>
        private global::CysaVel.PB.SuperSDKPayInfo _payInfo;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"payInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(global::CysaVel.PB.SuperSDKPayInfo))]
        public global::CysaVel.PB.SuperSDKPayInfo payInfo
        {
            get { return _payInfo; }
            set { _payInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCheckOrderEditor")]
    public partial class SCCheckOrderEditor : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The message holds a status string and an optional nested TransactionData. A default
        /// instance encodes to zero bytes.
        /// </summary>
        public SCCheckOrderEditor() {}
        
        /// <summary>
        /// The status is an unrestricted string on field 1. An absent field reads as "", and
        /// nothing here limits it to a known set of values.
        /// </summary>
        private string _payStatus = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string payStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }
    
        private global::CysaVel.PB.TransactionData _transactionData;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"transactionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(global::CysaVel.PB.TransactionData))]
        public global::CysaVel.PB.TransactionData transactionData
        {
            get { return _transactionData; }
            set { _transactionData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCheckPushPay")]
    public partial class CSCheckPushPay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A message with behaviorId 0 and both strings empty encodes to zero bytes. For example,
        /// behaviorId 5 alone encodes as 08 05.
        /// </summary>
        public CSCheckPushPay() {}
        
        private int _behaviorId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"behaviorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int behaviorId
        {
            get { return _behaviorId; }
            set { _behaviorId = value; }
        }
        /// <summary>
        /// param is an opaque string on field 2 (tag 0x12). Its content is not parsed or validated
        /// in this class.
        /// </summary>
        private string _param = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }
        /// <summary>
        /// platformId uses field 3 here but field 2 in CSGenerateOrderEditor. The same name does
        /// not mean the same wire position across messages.
        /// </summary>
        private string _platformId = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCheckPushPay")]
    public partial class SCCheckPushPay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The class pairs an int result on field 1 with a payment id and a reward list. A default
        /// instance encodes to zero bytes.
        /// </summary>
        public SCCheckPushPay() {}

        /// <summary>
        /// A zero checkResult is omitted like any default int. A receiver therefore reads 0 both
        /// when the sender set 0 and when it sent nothing; no meaning for particular values is
        /// defined here.
        /// </summary>
        private int _checkResult = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int checkResult
        {
            get { return _checkResult; }
            set { _checkResult = value; }
        }
        private string _paymentId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string paymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }
        /// <summary>
        /// Each PushPayReward is written as a separate length-delimited field-3 entry (tag 0x1A),
        /// and an empty list writes nothing. Reading appends to whatever the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.PushPayReward> _pushPayRewards = new global::System.Collections.Generic.List<global::CysaVel.PB.PushPayReward>();
        [global::ProtoBuf.ProtoMember(3, Name=@"pushPayRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.PushPayReward> pushPayRewards
        {
            get { return _pushPayRewards; }
        }
      
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCancelPushPay")]
    public partial class CSCancelPushPay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Fields 2 and 3 match SCCheckPushPay's paymentId and pushPayRewards in number and type,
        /// so those values encode the same way in both messages. Field 1, however, is behaviorId
        /// here and checkResult there.
        /// </summary>
        public CSCancelPushPay() {}
        
        private int _behaviorId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"behaviorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int behaviorId
        {
            get { return _behaviorId; }
            set { _behaviorId = value; }
        }
        private string _paymentId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string paymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }
        /// <summary>
        /// This is the same readonly-list pattern as other lists here. The reward list can only be
        /// filled or cleared through the getter, never swapped for another instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.PushPayReward> _pushPayRewards = new global::System.Collections.Generic.List<global::CysaVel.PB.PushPayReward>();
        [global::ProtoBuf.ProtoMember(3, Name=@"pushPayRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.PushPayReward> pushPayRewards
        {
            get { return _pushPayRewards; }
        }
      
        /// <summary>
        /// param is placed on field 4 (tag 0x22), after the list, whereas CSCheckPushPay carries
        /// param on field 2.
        /// </summary>
        private string _param = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCancelPushPay")]
    public partial class SCCancelPushPay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This class declares no fields, so a fresh instance serializes to an empty byte sequence.
        /// Any bytes read into it end up in the extension holder.
        /// </summary>
        public SCCancelPushPay() {}      
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSActivityList")]
    public partial class CSActivityList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is another message with no declared fields. Its encoding is empty unless extension
        /// data has been stored.
        /// </summary>
        public CSActivityList() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCActivityList")]
    public partial class SCActivityList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The class wraps a single repeated ActivityInfo member on field 1.
        /// </summary>
        public SCActivityList() {}
        
        /// <summary>
        /// The list is read-only as a reference. Each ActivityInfo becomes its own field-1 entry
        /// (tag 0x0A), and entries keep their list order on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ActivityInfo> _activityInfo = new global::System.Collections.Generic.List<global::CysaVel.PB.ActivityInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"activityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.ActivityInfo> activityInfo
        {
            get { return _activityInfo; }
        }
      
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSActivityGrowthPlan")]
    public partial class CSActivityGrowthPlan : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only payload is an int on field 1. An activityTypeId of 0 produces an empty message,
        /// which reads back as 0 anyway.
        /// </summary>
        public CSActivityGrowthPlan() {}
        
        private int _activityTypeId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCActivityGrowthPlan")]
    public partial class SCActivityGrowthPlan : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The class combines a growth-plan list with several int totals, a description string, a
        /// purchase flag and a level. All of these are independent optional fields.
        /// </summary>
        public SCActivityGrowthPlan() {}
        
        /// <summary>
        /// Each ActivityGrowthPlanInfo is written as a separate field-1 entry. Reading into a
        /// reused instance appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ActivityGrowthPlanInfo> _activityGrowthPlanInfo = new global::System.Collections.Generic.List<global::CysaVel.PB.ActivityGrowthPlanInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"activityGrowthPlanInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.ActivityGrowthPlanInfo> activityGrowthPlanInfo
        {
            get { return _activityGrowthPlanInfo; }
        }
      
        /// <summary>
        /// totalValue, showTotalValue and hasReceiveValue are separate ints on fields 2 to 4.
        /// Nothing in the class keeps one less than or equal to another.
        /// </summary>
        private int _totalValue = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int totalValue
        {
            get { return _totalValue; }
            set { _totalValue = value; }
        }
        private int _showTotalValue = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"showTotalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int showTotalValue
        {
            get { return _showTotalValue; }
            set { _showTotalValue = value; }
        }
        private int _hasReceiveValue = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hasReceiveValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hasReceiveValue
        {
            get { return _hasReceiveValue; }
            set { _hasReceiveValue = value; }
        }
        /// <summary>
        /// The description is a string on field 5 (tag 0x2A). An empty description is not sent.
        /// </summary>
        private string _activityDescribe = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activityDescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string activityDescribe
        {
            get { return _activityDescribe; }
            set { _activityDescribe = value; }
        }
        /// <summary>
        /// A bool is a varint. true goes out as tag 0x30 followed by 0x01, and false matches the
        /// DefaultValue and is omitted.
        /// </summary>
        private bool _isBuyGrowthPlan = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isBuyGrowthPlan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isBuyGrowthPlan
        {
            get { return _isBuyGrowthPlan; }
            set { _isBuyGrowthPlan = value; }
        }
        /// <summary>
        /// This field has no initializer but still starts at zero like the others. On the wire it
        /// is field 7, tag 0x38.
        /// </summary>
        private int _currentLevel;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int currentLevel
        {
            get { return _currentLevel; }
            set { _currentLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetActivityGrowthPlanReward")]
    public partial class CSGetActivityGrowthPlanReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The message carries two ints on fields 1 and 2. Level 0 or id 0 values are not written.
        /// </summary>
        public CSGetActivityGrowthPlanReward() {}
        
        private int _activityTypeId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }
        /// <summary>
        /// growthPlanId on field 2 (tag 0x10) pairs with activityTypeId on field 1. Neither is
        /// checked against the other here.
        /// </summary>
        private int _growthPlanId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"growthPlanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int growthPlanId
        {
            get { return _growthPlanId; }
            set { _growthPlanId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetActivityGrowthPlanReward")]
    public partial class SCGetActivityGrowthPlanReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The class holds a SingleObject list and a received-value counter. SingleObject is the
        /// same element type that SCClaimMonth.gain uses.
        /// </summary>
        public SCGetActivityGrowthPlanReward() {}
        
        /// <summary>
        /// Each SingleObject is its own field-1 entry. The property has no setter, so the list must
        /// be cleared before an instance is reused.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _growPlanDetailInfo = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();
        [global::ProtoBuf.ProtoMember(1, Name=@"growPlanDetailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> growPlanDetailInfo
        {
            get { return _growPlanDetailInfo; }
        }
      
        /// <summary>
        /// hasReceiveValue is field 2 here but field 4 in SCActivityGrowthPlan. Values move between
        /// the two only through the properties, not by copying bytes.
        /// </summary>
        private int _hasReceiveValue = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasReceiveValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hasReceiveValue
        {
            get { return _hasReceiveValue; }
            set { _hasReceiveValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSAskActivityRechargeGift")]
    public partial class CSAskActivityRechargeGift : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This has the same shape as CSActivityGrowthPlan: a single int on field 1. Equal ids
        /// therefore produce identical bytes (id 5 gives 08 05), so the message type cannot be
        /// recovered from the payload alone.
        /// </summary>
        public CSAskActivityRechargeGift() {}
        
        private int _activityTypeId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCAskActivityRechargeGift")]
    public partial class SCAskActivityRechargeGift : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The class combines a recharge-gift list, a long recharge total and a description string.
        /// </summary>
        public SCAskActivityRechargeGift() {}
        
        /// <summary>
        /// Each ActivityRechargeGiftInfo is a separate field-1 entry (tag 0x0A). The list follows
        /// the same append-on-read rule as the others.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ActivityRechargeGiftInfo> _activityRechargeGiftInfo = new global::System.Collections.Generic.List<global::CysaVel.PB.ActivityRechargeGiftInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"activityRechargeGiftInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.ActivityRechargeGiftInfo> activityRechargeGiftInfo
        {
            get { return _activityRechargeGiftInfo; }
        }
      
        /// <summary>
        /// This is a long rather than the int used elsewhere. Non-negative values encode the same
        /// way for both widths, but copying into an int needs an explicit cast, which truncates
        /// anything above 2147483647.
        /// </summary>
        private long _hasRechargeValue = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasRechargeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long hasRechargeValue
        {
            get { return _hasRechargeValue; }
            set { _hasRechargeValue = value; }
        }
        /// <summary>
        /// The description sits on field 3 here but on field 5 in SCActivityGrowthPlan, even though
        /// it has the same name and type.
        /// </summary>
        private string _activityDescribe = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activityDescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string activityDescribe
        {
            get { return _activityDescribe; }
            set { _activityDescribe = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetActivityRechargeGiftReward")]
    public partial class CSGetActivityRechargeGiftReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The two ints on fields 1 and 2 give this class the same encoding as
        /// CSGetActivityGrowthPlanReward for equal values. Only the expected message type
        /// distinguishes the two.
        /// </summary>
        public CSGetActivityRechargeGiftReward() {}
        
        private int _activityTypeId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }
        /// <summary>
        /// rechargeGiftId uses field 2 (tag 0x10) and, like other ints, is omitted when zero.
        /// </summary>
        private int _rechargeGiftId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rechargeGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rechargeGiftId
        {
            get { return _rechargeGiftId; }
            set { _rechargeGiftId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
