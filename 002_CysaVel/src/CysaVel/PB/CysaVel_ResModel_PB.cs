/*
 * Declares protobuf-net message contracts that carry payment, activity reward, team and redemption
 * records as plain data objects with no behaviour beyond get and set. Each scalar member is a
 * private backing field with an initializer, exposed through a property whose ProtoMember tag
 * number is what identifies it on the wire. Six classes also hold a get-only List<SelectedItem>
 * that their constructor creates and the serializer fills in place. Every class implements
 * IExtensible, so fields the contract does not know about are kept in a per-instance extension
 * object rather than dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.PB
{
    /// <summary>
    /// Payment record whose 21 members are all strings, including the amounts, counts, times and
    /// status. Nothing here parses or checks them, so any numeric meaning belongs to the code that
    /// reads them. Tags run without gaps from 1 to 21, and the wire format depends only on those
    /// numbers. Renaming a property or its Name value does not change how existing data decodes.
    /// Changing a tag number does.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SuperSDKPayInfo")]
    public class SuperSDKPayInfo : IExtensible
    {
        /// <summary>
        /// A parameterless constructor is what protobuf-net calls to build an instance before
        /// filling its members, so it has to stay public and argument-free.
        /// </summary>
        public SuperSDKPayInfo() { }

        /// <summary>
        /// The initializer and the DefaultValue below must stay equal. protobuf-net omits a
        /// non-required member whose value equals DefaultValue, and a reader that sees no tag keeps
        /// whatever the initializer set. If they differed, a written "" would be skipped and read
        /// back as the initializer's value.
        /// </summary>
        private string _pay_amount = "";
        /// <summary>
        /// DataFormat.Default for a string means a length-prefixed UTF-8 field. Because IsRequired
        /// is false, a message that lacks tag 1 still deserializes and leaves pay_amount at its
        /// initial value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"pay_amount", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pay_amount
        {
            get { return _pay_amount; }
            // The setter stores null unchanged, so the "" initializer only guarantees a non-null
            // value until some caller assigns null.
            set { _pay_amount = value; }
        }

        private string _server_id = "";
        [ProtoMember(2, IsRequired = false, Name = @"server_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        private string _role_id = "";
        [ProtoMember(3, IsRequired = false, Name = @"role_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private string _product_id = "";
        [ProtoMember(4, IsRequired = false, Name = @"product_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string product_id
        {
            get { return _product_id; }
            set { _product_id = value; }
        }

        private string _product_name = "";
        [ProtoMember(5, IsRequired = false, Name = @"product_name", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string product_name
        {
            get { return _product_name; }
            set { _product_name = value; }
        }
        private string _pay_time = "";
        [ProtoMember(6, IsRequired = false, Name = @"pay_time", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pay_time
        {
            get { return _pay_time; }
            set { _pay_time = value; }
        }
        private string _order_id = "";
        [ProtoMember(7, IsRequired = false, Name = @"order_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string order_id
        {
            get { return _order_id; }
            set { _order_id = value; }
        }

        private string _role_grade = "";
        [ProtoMember(8, IsRequired = false, Name = @"role_grade", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string role_grade
        {
            get { return _role_grade; }
            set { _role_grade = value; }
        }
        private string _channel_id = "";
        [ProtoMember(9, IsRequired = false, Name = @"channel_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string channel_id
        {
            get { return _channel_id; }
            set { _channel_id = value; }
        }
        private string _pay_status = "";
        [ProtoMember(10, IsRequired = false, Name = @"pay_status", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pay_status
        {
            get { return _pay_status; }
            set { _pay_status = value; }
        }

        /// <summary>
        /// The sign value is carried as an ordinary string member. No checking or computation of it
        /// happens in this class.
        /// </summary>
        private string _sign = "";
        [ProtoMember(11, IsRequired = false, Name = @"sign", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        private string _supersdk_uid = "";
        [ProtoMember(12, IsRequired = false, Name = @"supersdk_uid", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string supersdk_uid
        {
            get { return _supersdk_uid; }
            set { _supersdk_uid = value; }
        }
        /// <summary>
        /// order_amount (tag 13) and pay_amount (tag 1) are separate string members. Nothing here
        /// relates one to the other.
        /// </summary>
        private string _order_amount = "";
        [ProtoMember(13, IsRequired = false, Name = @"order_amount", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string order_amount
        {
            get { return _order_amount; }
            set { _order_amount = value; }
        }

        private string _product_count = "";
        [ProtoMember(14, IsRequired = false, Name = @"product_count", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string product_count
        {
            get { return _product_count; }
            set { _product_count = value; }
        }
        private string _game_uid = "";
        [ProtoMember(15, IsRequired = false, Name = @"game_uid", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string game_uid
        {
            get { return _game_uid; }
            set { _game_uid = value; }
        }
        /// <summary>
        /// app_data is an opaque string as far as this contract goes. Its content is passed through
        /// unchanged.
        /// </summary>
        private string _app_data = "";
        [ProtoMember(16, IsRequired = false, Name = @"app_data", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string app_data
        {
            get { return _app_data; }
            set { _app_data = value; }
        }

        private string _currency_type = "";
        [ProtoMember(17, IsRequired = false, Name = @"currency_type", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string currency_type
        {
            get { return _currency_type; }
            set { _currency_type = value; }
        }
        private string _app_id = "";
        [ProtoMember(18, IsRequired = false, Name = @"app_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string app_id
        {
            get { return _app_id; }
            set { _app_id = value; }
        }
        private string _sdk_order_id = "";
        [ProtoMember(19, IsRequired = false, Name = @"sdk_order_id", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string sdk_order_id
        {
            get { return _sdk_order_id; }
            set { _sdk_order_id = value; }
        }
        private string _role_name = "";
        [ProtoMember(20, IsRequired = false, Name = @"role_name", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private string _role_balance = "";
        [ProtoMember(21, IsRequired = false, Name = @"role_balance", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string role_balance
        {
            get { return _role_balance; }
            set { _role_balance = value; }
        }
        /// <summary>
        /// Lazily created holder for unrecognised fields met during deserialization. It lets a
        /// message written by a newer contract round-trip through this one without losing those
        /// fields.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation. Extensible.GetExtensionObject returns the stored
        /// extension, creating and storing one in the ref field only when createIfMissing is true.
        /// Otherwise it may hand back null while nothing unknown has been read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a hero id with a died flag. Both members are optional on the wire and fall back to 0
    /// and false when absent.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PlayerTeamDieInfo")]
    public class PlayerTeamDieInfo : IExtensible
    {
        public PlayerTeamDieInfo() { }

        private int _heroId;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Small positive ids are compact (300
        /// takes two bytes), while any negative id is sign-extended and takes ten bytes. A heroId
        /// of 0 equals the DefaultValue and is not written at all.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private bool _isdie;
        /// <summary>
        /// Bools are written as varint 0 or 1. Since DefaultValue is false, a false isdie is
        /// omitted and a reader gets false from the field's default.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"isdie", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isdie
        {
            get { return _isdie; }
            set { _isdie = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Activity listing entry that mixes a string id with integer type, visibility, time window, a
    /// flag and a sort value. All seven members are optional.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityInfo")]
    public class ActivityInfo : IExtensible
    {
        public ActivityInfo() { }

        private string _activityId = "";
        [ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }
        /// <summary>
        /// activityType is an int with no enum attached, so whatever values it takes are defined
        /// outside this contract.
        /// </summary>
        private int _activityType;
        [ProtoMember(2, IsRequired = false, Name = @"activityType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int activityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }
        private bool _is_show;
        [ProtoMember(3, IsRequired = false, Name = @"is_show", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool is_show
        {
            get { return _is_show; }
            set { _is_show = value; }
        }
        /// <summary>
        /// startTime and end_time are 64-bit varints, so they hold any long. A value of 0 matches
        /// the default and is left off the wire. Nothing here checks that the start comes before
        /// the end.
        /// </summary>
        private long _startTime;
        [ProtoMember(4, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private long _end_time;
        [ProtoMember(5, IsRequired = false, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private bool _isHaveTipRed;
        [ProtoMember(6, IsRequired = false, Name = @"isHaveTipRed", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isHaveTipRed
        {
            get { return _isHaveTipRed; }
            set { _isHaveTipRed = value; }
        }
        /// <summary>
        /// sort is carried as data only. No ordering is applied inside this class.
        /// </summary>
        private int _sort;
        [ProtoMember(7, IsRequired = false, Name = @"sort", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Growth plan entry: an id, description, level requirement, received and satisfied flags, two
    /// ruby counts and a list of items at tag 8.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityGrowthPlanInfo")]
    public class ActivityGrowthPlanInfo : IExtensible
    {
        /// <summary>
        /// The constructor must create the item list. The property has no setter, so protobuf-net
        /// can only add decoded SelectedItem entries to an existing list, never assign a new one.
        /// </summary>
        public ActivityGrowthPlanInfo()
        {
            _growPlanItem = new List<SelectedItem>();
        }

        private int _growthPlanId;
        [ProtoMember(1, IsRequired = false, Name = @"growthPlanId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int growthPlanId
        {
            get { return _growthPlanId; }
            set { _growthPlanId = value; }
        }
        private string _growthPlanDescribe = "";
        [ProtoMember(2, IsRequired = false, Name = @"growthPlanDescribe", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string growthPlanDescribe
        {
            get { return _growthPlanDescribe; }
            set { _growthPlanDescribe = value; }
        }
        private bool _isReceive;
        [ProtoMember(3, IsRequired = false, Name = @"isReceive", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isReceive
        {
            get { return _isReceive; }
            set { _isReceive = value; }
        }
        private int _needPlayerLevel;
        [ProtoMember(4, IsRequired = false, Name = @"needPlayerLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needPlayerLevel
        {
            get { return _needPlayerLevel; }
            set { _needPlayerLevel = value; }
        }
        private bool _isSatisfy;
        [ProtoMember(5, IsRequired = false, Name = @"isSatisfy", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isSatisfy
        {
            get { return _isSatisfy; }
            set { _isSatisfy = value; }
        }
        private int _giveRubyNum;
        [ProtoMember(6, IsRequired = false, Name = @"giveRubyNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int giveRubyNum
        {
            get { return _giveRubyNum; }
            set { _giveRubyNum = value; }
        }
        private int _showRubyNum;
        [ProtoMember(7, IsRequired = false, Name = @"showRubyNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int showRubyNum
        {
            get { return _showRubyNum; }
            set { _showRubyNum = value; }
        }
        /// <summary>
        /// readonly keeps the same list instance for the object's lifetime. Callers change its
        /// contents but cannot replace it.
        /// </summary>
        private readonly List<SelectedItem> _growPlanItem;
        /// <summary>
        /// Repeated field. Each SelectedItem under tag 8 is appended in the order it appears.
        /// Deserializing into an instance that already holds items (a merge) appends to them rather
        /// than clearing. An empty list writes nothing.
        /// </summary>
        [ProtoMember(8, Name = @"growPlanItem", DataFormat = DataFormat.Default)]
        public List<SelectedItem> growPlanItem
        {
            get { return _growPlanItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Recharge gift entry: id, description, received and satisfied flags, the needed recharge
    /// number, and a reward item list at tag 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityRechargeGiftInfo")]
    public class ActivityRechargeGiftInfo : IExtensible
    {
        /// <summary>
        /// The list is created up front for the same reason as in the growth plan class: the
        /// get-only rechargeGiftItem property offers protobuf-net no setter.
        /// </summary>
        public ActivityRechargeGiftInfo()
        {
            _rechargeGiftItem = new List<SelectedItem>();
        }

        private int _rechargeGiftId;
        [ProtoMember(1, IsRequired = false, Name = @"rechargeGiftId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rechargeGiftId
        {
            get { return _rechargeGiftId; }
            set { _rechargeGiftId = value; }
        }
        private string _rechargeGiftDescribe = "";
        [ProtoMember(2, IsRequired = false, Name = @"rechargeGiftDescribe", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string rechargeGiftDescribe
        {
            get { return _rechargeGiftDescribe; }
            set { _rechargeGiftDescribe = value; }
        }
        private bool _isReceive;
        [ProtoMember(3, IsRequired = false, Name = @"isReceive", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isReceive
        {
            get { return _isReceive; }
            set { _isReceive = value; }
        }
        /// <summary>
        /// needRechargeNum is a plain int. Comparing it with any recharge total happens elsewhere,
        /// and isSatisfy is stored as sent rather than derived here.
        /// </summary>
        private int _needRechargeNum;
        [ProtoMember(4, IsRequired = false, Name = @"needRechargeNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needRechargeNum
        {
            get { return _needRechargeNum; }
            set { _needRechargeNum = value; }
        }
        private bool _isSatisfy;
        [ProtoMember(5, IsRequired = false, Name = @"isSatisfy", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isSatisfy
        {
            get { return _isSatisfy; }
            set { _isSatisfy = value; }
        }
        /// <summary>
        /// Items under tag 6 are appended in wire order. A message without tag 6 leaves the list
        /// empty but never null.
        /// </summary>
        private readonly List<SelectedItem> _rechargeGiftItem;
        [ProtoMember(6, Name = @"rechargeGiftItem", DataFormat = DataFormat.Default)]
        public List<SelectedItem> rechargeGiftItem
        {
            get { return _rechargeGiftItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Laid out tag for tag like ActivityRechargeGiftInfo (id, description, isReceive,
    /// needRechargeNum, isSatisfy, item list at 6). Only the first two member names differ, and the
    /// wire shapes match.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityCumulationRechargeGiftInfo")]
    public class ActivityCumulationRechargeGiftInfo : IExtensible
    {
        /// <summary>
        /// Creates the get-only list so the serializer has an instance to append decoded items to.
        /// </summary>
        public ActivityCumulationRechargeGiftInfo()
        {
            _rechargeGiftItem = new List<SelectedItem>();
        }

        private int _rechargeCumulationId;
        [ProtoMember(1, IsRequired = false, Name = @"rechargeCumulationId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rechargeCumulationId
        {
            get { return _rechargeCumulationId; }
            set { _rechargeCumulationId = value; }
        }
        private string _rechargeCumulationDescribe = "";
        [ProtoMember(2, IsRequired = false, Name = @"rechargeCumulationDescribe", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string rechargeCumulationDescribe
        {
            get { return _rechargeCumulationDescribe; }
            set { _rechargeCumulationDescribe = value; }
        }
        private bool _isReceive;
        [ProtoMember(3, IsRequired = false, Name = @"isReceive", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isReceive
        {
            get { return _isReceive; }
            set { _isReceive = value; }
        }
        private int _needRechargeNum;
        [ProtoMember(4, IsRequired = false, Name = @"needRechargeNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needRechargeNum
        {
            get { return _needRechargeNum; }
            set { _needRechargeNum = value; }
        }
        private bool _isSatisfy;
        [ProtoMember(5, IsRequired = false, Name = @"isSatisfy", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isSatisfy
        {
            get { return _isSatisfy; }
            set { _isSatisfy = value; }
        }
        /// <summary>
        /// Same append-in-place behaviour as the other gift lists. Reusing one instance across
        /// several deserializations accumulates items.
        /// </summary>
        private readonly List<SelectedItem> _rechargeGiftItem;
        [ProtoMember(6, Name = @"rechargeGiftItem", DataFormat = DataFormat.Default)]
        public List<SelectedItem> rechargeGiftItem
        {
            get { return _rechargeGiftItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Consumption gift entry that shares the tag layout of the recharge gift classes, with
    /// needConsumeNum at tag 4 and its item list at tag 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityConsumeGiftInfo")]
    public class ActivityConsumeGiftInfo : IExtensible
    {
        /// <summary>
        /// As in the sibling classes, the constructor supplies the list instance that the
        /// setter-less property exposes.
        /// </summary>
        public ActivityConsumeGiftInfo()
        {
            _rechargeGiftItem = new List<SelectedItem>();
        }

        private int _consumeGiftId;
        [ProtoMember(1, IsRequired = false, Name = @"consumeGiftId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int consumeGiftId
        {
            get { return _consumeGiftId; }
            set { _consumeGiftId = value; }
        }
        private string _consumeGiftDescribe = "";
        [ProtoMember(2, IsRequired = false, Name = @"consumeGiftDescribe", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string consumeGiftDescribe
        {
            get { return _consumeGiftDescribe; }
            set { _consumeGiftDescribe = value; }
        }
        private bool _isReceive;
        [ProtoMember(3, IsRequired = false, Name = @"isReceive", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isReceive
        {
            get { return _isReceive; }
            set { _isReceive = value; }
        }
        private int _needConsumeNum;
        [ProtoMember(4, IsRequired = false, Name = @"needConsumeNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needConsumeNum
        {
            get { return _needConsumeNum; }
            set { _needConsumeNum = value; }
        }
        private bool _isSatisfy;
        [ProtoMember(5, IsRequired = false, Name = @"isSatisfy", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isSatisfy
        {
            get { return _isSatisfy; }
            set { _isSatisfy = value; }
        }
        /// <summary>
        /// This list keeps the name rechargeGiftItem here too. The wire only sees tag 6, so the
        /// member name has no effect on encoding.
        /// </summary>
        private readonly List<SelectedItem> _rechargeGiftItem;
        [ProtoMember(6, Name = @"rechargeGiftItem", DataFormat = DataFormat.Default)]
        public List<SelectedItem> rechargeGiftItem
        {
            get { return _rechargeGiftItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Redemption record with an id, a count, gold and ruby costs, experience and power totals, and
    /// the selected items at tag 7.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RedemptionInfo")]
    public class RedemptionInfo : IExtensible
    {
        /// <summary>
        /// Creates the list behind the get-only selectedItem property, since protobuf-net can add
        /// to it but cannot set it.
        /// </summary>
        public RedemptionInfo()
        {
            _selectedItem = new List<SelectedItem>();
        }

        private int _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _num;
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// totalCostGold is a long while totalCostRuby is an int. Widening the ruby field later
        /// would keep the varint wire format, but older readers would overflow on values above
        /// int.MaxValue.
        /// </summary>
        private long _totalCostGold;
        [ProtoMember(3, IsRequired = false, Name = @"totalCostGold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long totalCostGold
        {
            get { return _totalCostGold; }
            set { _totalCostGold = value; }
        }
        private int _totalCostRuby;
        [ProtoMember(4, IsRequired = false, Name = @"totalCostRuby", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int totalCostRuby
        {
            get { return _totalCostRuby; }
            set { _totalCostRuby = value; }
        }
        /// <summary>
        /// expTotal and powerTotal are stored as received. This class does not recompute them from
        /// num or the item list.
        /// </summary>
        private int _expTotal;
        [ProtoMember(5, IsRequired = false, Name = @"expTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int expTotal
        {
            get { return _expTotal; }
            set { _expTotal = value; }
        }
        private int _powerTotal;
        [ProtoMember(6, IsRequired = false, Name = @"powerTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int powerTotal
        {
            get { return _powerTotal; }
            set { _powerTotal = value; }
        }
        /// <summary>
        /// Items under tag 7 are appended in the order they arrive. Deserializing into a fresh
        /// instance yields exactly the items in the message.
        /// </summary>
        private readonly List<SelectedItem> _selectedItem;
        [ProtoMember(7, Name = @"selectedItem", DataFormat = DataFormat.Default)]
        public List<SelectedItem> selectedItem
        {
            get { return _selectedItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Level reward row: id, description text, level, an int status and the reward items at tag 5.
    /// </summary>
    [Serializable, ProtoContract(Name = @"LevelReward")]
    public class LevelReward : IExtensible
    {
        /// <summary>
        /// The list must exist before deserialization because selectedItem has no setter for
        /// protobuf-net to use.
        /// </summary>
        public LevelReward()
        {
            _selectedItem = new List<SelectedItem>();
        }

        private int _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _desc = "";
        [ProtoMember(2, IsRequired = false, Name = @"desc", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private int _level;
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// status is an int with no enum mapping, and a status of 0 is omitted from output as the
        /// default.
        /// </summary>
        private int _status;
        [ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Tag 5 here versus tag 7 in RedemptionInfo. Each class numbers its own members, so the
        /// same property name can carry different tags.
        /// </summary>
        private readonly List<SelectedItem> _selectedItem;
        [ProtoMember(5, Name = @"selectedItem", DataFormat = DataFormat.Default)]
        public List<SelectedItem> selectedItem
        {
            get { return _selectedItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Team summary: a string team id, purpose and level limit codes, and current and maximum
    /// member counts. It has no list, so only the parameterless constructor is needed.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SceneTeamInfo")]
    public class SceneTeamInfo : IExtensible
    {
        public SceneTeamInfo() { }

        private string _teamId = "";
        [ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        /// <summary>
        /// purpose is an int whose values are not defined in this contract.
        /// </summary>
        private int _purpose;
        [ProtoMember(2, IsRequired = false, Name = @"purpose", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int purpose
        {
            get { return _purpose; }
            set { _purpose = value; }
        }
        private int _limitLevel;
        [ProtoMember(3, IsRequired = false, Name = @"limitLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitLevel
        {
            get { return _limitLevel; }
            set { _limitLevel = value; }
        }
        /// <summary>
        /// currentNum and maxNum are independent ints. Nothing keeps currentNum at or below maxNum,
        /// so a value such as 6 of 5 decodes without complaint.
        /// </summary>
        private int _currentNum;
        [ProtoMember(4, IsRequired = false, Name = @"currentNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentNum
        {
            get { return _currentNum; }
            set { _currentNum = value; }
        }
        private int _maxNum;
        [ProtoMember(5, IsRequired = false, Name = @"maxNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxNum
        {
            get { return _maxNum; }
            set { _maxNum = value; }
        }
        /// <summary>
        /// Same extension holder as the other contracts. It stays null until an unknown field is
        /// read or an extension is requested with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
