/*
 * Declares the protobuf-net message shapes for the PB namespace, mostly in CS…/SC… name pairs,
 * covering title daily rewards, red-hint flags, server time, payment info, order creation and
 * checking, VIP gift purchase and month status. Each class is a plain holder whose ProtoMember
 * tags fix the binary field numbers, so the tag is what must stay stable between sender and
 * receiver, not the declaration order or the property name. Optional members pair a field
 * initializer with a matching DefaultValue, so the serializer skips any field still at its
 * default, and an absent field reads back as that same default. Every class implements IExtensible
 * and keeps fields it does not recognise in a lazily created extension object, so they survive a
 * read followed by a write. List members are exposed only through getters, and the serializer
 * fills them in place.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace CysaVel.PB
{
    /// <summary>
    /// Declares no members of its own, so an instance serialises to zero bytes unless unknown
    /// fields were captured in its extension object during an earlier read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRefreshTitleDailyInfo")]
    public class CSRefreshTitleDailyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until the serializer meets a field number this class does not map, or a
        /// caller asks for it with createIfMissing set to true; Extensible.GetExtensionObject then
        /// creates it through the ref and stores it here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible; with
        /// createIfMissing false it hands back whatever is stored, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries a single optional flag under tag 1 and nothing else.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRefreshTitleDailyInfo")]
    public class SCRefreshTitleDailyInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at false, the same value given to DefaultValue below, so a freshly built instance
        /// writes nothing.
        /// </summary>
        private bool _canReceive = default(bool);

        /// <summary>
        /// Only true is ever written; a message without field 1 reads back as false, so "sent as
        /// false" and "not sent" look the same to a receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"canReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool canReceive
        {
            get { return _canReceive; }
            set { _canReceive = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Field-less, like the other empty types here; any meaning lies entirely with the code that
    /// sends or handles it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetTitleDailyReward")]
    public class CSGetTitleDailyReward : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Has no members, so the serialised payload is empty unless unknown fields were retained from
    /// a previous read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetTitleDailyReward")]
    public class SCGetTitleDailyReward : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Has no fields, so its serialised form is empty apart from any retained unknown fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRedHintUpdate")]
    public class CSRedHintUpdate : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Holds one RedType flag per feature, each an optional varint; the tags run 1–3 and then
    /// 10–24, leaving 4–9 unmapped, so a value arriving under one of those numbers is kept in the
    /// extension object rather than reaching any property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRedHintUpdate")]
    public class SCRedHintUpdate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every flag starts at REMAIN, whose number 0 equals the DefaultValue, so REMAIN is never
        /// written; a message that sets only pay to YES encodes just field 13 with value 1.
        /// </summary>
        private SCRedHintUpdate.RedType _mail = SCRedHintUpdate.RedType.REMAIN;

        /// <summary>
        /// TwosComplement writes the enum's number as a plain varint: field 1 with YES is the key
        /// byte 8 (1 shifted left by 3, wire type 0) followed by the byte 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType mail
        {
            get { return _mail; }
            set { _mail = value; }
        }
        private SCRedHintUpdate.RedType _playMethod = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playMethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType playMethod
        {
            get { return _playMethod; }
            set { _playMethod = value; }
        }
        private SCRedHintUpdate.RedType _zhaomu = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"zhaomu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType zhaomu
        {
            get { return _zhaomu; }
            set { _zhaomu = value; }
        }
        private SCRedHintUpdate.RedType _teamFuben = SCRedHintUpdate.RedType.REMAIN;

        /// <summary>
        /// The numbering jumps from 3 to 10 here; changing any of these tag numbers would make old
        /// and new ends read each other's flags into the wrong properties or into the extension
        /// object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"teamFuben", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType teamFuben
        {
            get { return _teamFuben; }
            set { _teamFuben = value; }
        }
        private SCRedHintUpdate.RedType _jungong = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"jungong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType jungong
        {
            get { return _jungong; }
            set { _jungong = value; }
        }
        private SCRedHintUpdate.RedType _activity = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType activity
        {
            get { return _activity; }
            set { _activity = value; }
        }
        private SCRedHintUpdate.RedType _pay = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"pay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType pay
        {
            get { return _pay; }
            set { _pay = value; }
        }
        private SCRedHintUpdate.RedType _loginGetReward = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"loginGetReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType loginGetReward
        {
            get { return _loginGetReward; }
            set { _loginGetReward = value; }
        }
        private SCRedHintUpdate.RedType _monthSign = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"monthSign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType monthSign
        {
            get { return _monthSign; }
            set { _monthSign = value; }
        }
        private SCRedHintUpdate.RedType _friendApply = SCRedHintUpdate.RedType.REMAIN;

        /// <summary>
        /// From tag 16 on the field key no longer fits one byte: 16 shifted left by 3 is 128, which
        /// needs two varint bytes, so each of these flags costs at least three bytes when set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"friendApply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType friendApply
        {
            get { return _friendApply; }
            set { _friendApply = value; }
        }
        private SCRedHintUpdate.RedType _friendSendPower = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"friendSendPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType friendSendPower
        {
            get { return _friendSendPower; }
            set { _friendSendPower = value; }
        }
        private SCRedHintUpdate.RedType _sevenTarget = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"sevenTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType sevenTarget
        {
            get { return _sevenTarget; }
            set { _sevenTarget = value; }
        }
        private SCRedHintUpdate.RedType _limitHero = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"limitHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType limitHero
        {
            get { return _limitHero; }
            set { _limitHero = value; }
        }
        /// <summary>
        /// The property name is used as it stands; only tag 20 decides the binary layout, so
        /// renaming the C# property alone does not change what is sent.
        /// </summary>
        private SCRedHintUpdate.RedType _luckDrwa = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"luckDrwa", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType luckDrwa
        {
            get { return _luckDrwa; }
            set { _luckDrwa = value; }
        }
        private SCRedHintUpdate.RedType _country = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType country
        {
            get { return _country; }
            set { _country = value; }
        }
        private SCRedHintUpdate.RedType _union = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"union", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType union
        {
            get { return _union; }
            set { _union = value; }
        }
        private SCRedHintUpdate.RedType _unionApply = SCRedHintUpdate.RedType.REMAIN;

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"unionApply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType unionApply
        {
            get { return _unionApply; }
            set { _unionApply = value; }
        }
        private SCRedHintUpdate.RedType _chengHao = SCRedHintUpdate.RedType.REMAIN;

        /// <summary>
        /// The highest tag in this class; a new flag needs a number not yet used here, or it will
        /// collide with an existing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"chengHao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SCRedHintUpdate.RedType.REMAIN)]
        public SCRedHintUpdate.RedType chengHao
        {
            get { return _chengHao; }
            set { _chengHao = value; }
        }

        /// <summary>
        /// Three states nested inside the message; each ProtoEnum Value pins the number on the
        /// wire, so members may be reordered or renamed without changing the encoding as long as
        /// their Values stay the same.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RedType")]
        public enum RedType
        {

            /// <summary>
            /// Being 0, REMAIN is the implicit state of every flag above and is what a receiver
            /// sees for any feature the sender left out.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"REMAIN", Value = 0)]
            REMAIN = 0,

            [global::ProtoBuf.ProtoEnum(Name = @"YES", Value = 1)]
            YES = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"NO", Value = 2)]
            NO = 2
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries one Type selector; Pay is both the initial value and the DefaultValue, so a request
    /// for Pay encodes as an empty message and cannot be told apart from one that set nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRedHaveRead")]
    public class CSRedHaveRead : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field is declared before its nested enum type, which C# allows; the initializer is
        /// what makes Pay the value seen when field 1 is absent.
        /// </summary>
        private CSRedHaveRead.Type _type = CSRedHaveRead.Type.Pay;

        /// <summary>
        /// Five selectors numbered 0–4; the ProtoEnum Values, not the member order, define the
        /// numbers exchanged.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Type")]
        public enum Type
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Pay", Value = 0)]
            Pay = 0,

            [global::ProtoBuf.ProtoEnum(Name = @"MonthCard", Value = 1)]
            MonthCard = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"GrowthPlan", Value = 2)]
            GrowthPlan = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"PayToGetReward", Value = 3)]
            PayToGetReward = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"CostToGetReward", Value = 4)]
            CostToGetReward = 4
        }

        /// <summary>
        /// Written as a varint of the enum's number under tag 1; for example, GrowthPlan goes out
        /// as key 8 followed by value 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CSRedHaveRead.Type.Pay)]
        public CSRedHaveRead.Type type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Reports redType as a bare int, not as either enum type in this file, so any mapping from the
    /// number to a meaning is up to the code reading it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRedHaveRead")]
    public class SCRedHaveRead : global::ProtoBuf.IExtensible
    {
        private int _redType = default(int);

        /// <summary>
        /// As a TwosComplement varint, 0 is skipped as the default, values 1–127 take one byte, and
        /// a negative int is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"redType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int redType
        {
            get { return _redType; }
            set { _redType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Empty message; serialised, it is zero bytes unless unknown fields were retained.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSSerTime")]
    public class CSSerTime : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries one optional 64-bit value; the unit it is measured in is not fixed by anything in
    /// this class.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSerTime")]
    public class SCSerTime : global::ProtoBuf.IExtensible
    {
        private long _serverTime = default(long);

        /// <summary>
        /// Encoded as a varint, so size grows with magnitude; for example, 1000 needs 10 bits and
        /// therefore two bytes, and 0 is omitted as the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries only platformId; an empty string equals the DefaultValue and is not written, so the
    /// receiver reads back the same empty string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetPaymentInfo")]
    public class CSGetPaymentInfo : global::ProtoBuf.IExtensible
    {
        private string _platformId = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Backing fields are grouped at the top, apart from their properties, but the serializer
    /// orders output by tag, so the wire order is shopId, paymentInfoList, thirdPayInfos, tiShen.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetPaymentInfo")]
    public class SCGetPaymentInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer and relies on the bool default false, which matches the DefaultValue
        /// on tiShen.
        /// </summary>
        private bool _tiShen;
        private string _shopId = "";
        /// <summary>
        /// Created once per instance and never reassigned; the serializer adds decoded entries to
        /// this list, so merging into an instance that already holds entries appends rather than
        /// replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PaymentInfo> _paymentInfoList = new global::System.Collections.Generic.List<PaymentInfo>();
        private readonly global::System.Collections.Generic.List<ThirdPayInfo> _thirdPayInfos = new global::System.Collections.Generic.List<ThirdPayInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Optional string under tag 1; an empty shopId is skipped when writing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"shopId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }

        /// <summary>
        /// Repeated field without IsRequired or DefaultValue: each PaymentInfo is written as its
        /// own length-prefixed entry under tag 2, and an empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"paymentInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PaymentInfo> paymentInfoList
        {
            get { return _paymentInfoList; }
        }

        /// <summary>
        /// Same repeated handling under tag 3; the two lists are filled independently, and nothing
        /// here ties their counts or positions together.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"thirdPayInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ThirdPayInfo> thirdPayInfos
        {
            get { return _thirdPayInfos; }
        }

        /// <summary>
        /// Tag 4 follows the lists even though its field is declared first; only true is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"tiShen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool tiShen
        {
            get { return _tiShen; }
            set { _tiShen = value; }
        }
    }


    /// <summary>
    /// Two strings under tags 1 and 2, then a nested message and another string under 10 and 11;
    /// tags 3–9 are unmapped, and anything received under them goes to the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGenerateOrder")]
    public class CSGenerateOrder : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty by default and then not written, so a receiver cannot tell an empty paymentId from
        /// an omitted one.
        /// </summary>
        private string _paymentId = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"paymentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string paymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }

        private string _platformId = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }
        /// <summary>
        /// Nested message, null by default; a null is not written, and when field 10 is absent the
        /// property stays null after reading, so code using deviceInfo has to handle null.
        /// </summary>
        private DeviceInfo _deviceInfo = null;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DeviceInfo deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }

        private string _pushPayRewardId = "";

        /// <summary>
        /// Tag 11 sits next to the nested message rather than after platformId; the gap means
        /// inserting fields 3–9 later would not disturb existing numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"pushPayRewardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pushPayRewardId
        {
            get { return _pushPayRewardId; }
            set { _pushPayRewardId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Returns two strings under tags 1 and 2 and an optional nested TransactionData under tag 10.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGenerateOrder")]
    public class SCGenerateOrder : global::ProtoBuf.IExtensible
    {
        private string _orderId = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        /// <summary>
        /// Held as a plain string; nothing in this class checks its format, and an empty value is
        /// simply not written.
        /// </summary>
        private string _payNoticeUrl = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"payNoticeUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string payNoticeUrl
        {
            get { return _payNoticeUrl; }
            set { _payNoticeUrl = value; }
        }
        /// <summary>
        /// Stays null when field 10 is missing on read, so callers must check it before touching
        /// its members.
        /// </summary>
        private TransactionData _transactionData = null;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"transactionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TransactionData transactionData
        {
            get { return _transactionData; }
            set { _transactionData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Uses tags 1 and 3 only; a field numbered 2 from the other end would land in the extension
    /// object and never reach a property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCheckOrder")]
    public class CSCheckOrder : global::ProtoBuf.IExtensible
    {
        private string _orderId = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        /// <summary>
        /// Nested message, null until assigned; left null, it is omitted and the receiver sees null
        /// again.
        /// </summary>
        private SuperSDKPayInfo _payInfo = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"payInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SuperSDKPayInfo payInfo
        {
            get { return _payInfo; }
            set { _payInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Reports payStatus as free text under tag 1 alongside an optional TransactionData under tag
    /// 10, the same type and tag used in SCGenerateOrder.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCheckOrder")]
    public class SCCheckOrder : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty status is the default and is not sent, so empty on the receiving side can mean
        /// "not set" as well as a real empty value.
        /// </summary>
        private string _payStatus = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string payStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }
        /// <summary>
        /// Null by default and after any read that lacks field 10.
        /// </summary>
        private TransactionData _transactionData = null;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"transactionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TransactionData transactionData
        {
            get { return _transactionData; }
            set { _transactionData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries one gift id as a varint; 0 is the default and is omitted, so a request for id 0
    /// arrives as an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSBuyVipGift")]
    public class CSBuyVipGift : global::ProtoBuf.IExtensible
    {
        private int _vipGiftId = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vipGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipGiftId
        {
            get { return _vipGiftId; }
            set { _vipGiftId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Holds two independent repeated fields: plain int ids under tag 1 and SingleObject messages
    /// under tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBuyVipGift")]
    public class SCBuyVipGift : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not marked packed, so each id is written with its own key; for example, ids 5 and 300
        /// cost 1+1 and 1+2 bytes, because 300 needs 9 bits and so two varint bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _haveBuyVipGiftIds = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, Name = @"haveBuyVipGiftIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> haveBuyVipGiftIds
        {
            get { return _haveBuyVipGiftIds; }
        }

        /// <summary>
        /// Nothing in this class links detailInfo entries to haveBuyVipGiftIds by position or
        /// count; each list is read and written on its own.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SingleObject> _detailInfo = new global::System.Collections.Generic.List<SingleObject>();

        [global::ProtoBuf.ProtoMember(2, Name = @"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleObject> detailInfo
        {
            get { return _detailInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries only platformId under tag 1, handled like the other optional strings: an empty value
    /// is skipped on write and read back as empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMonthStatus")]
    public class CSMonthStatus : global::ProtoBuf.IExtensible
    {
        private string _platformId = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
