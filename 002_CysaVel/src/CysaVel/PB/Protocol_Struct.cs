/*
 * Defines protobuf-net message contracts for several game features, mostly in pairs that share a
 * name after a CS or SC prefix. Each class is a plain data holder. Scalar fields have a backing
 * field and a DefaultValue equal to their initializer, so protobuf-net leaves them off the wire
 * when they still hold that value. Repeated fields are getter-only lists that the serializer fills
 * in place. Every class implements IExtensible, so fields whose tag numbers it does not declare
 * are kept and written back out. Wire compatibility depends on the ProtoMember numbers and data
 * formats, not on the property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
    // 七日目标
    [Serializable, ProtoContract(Name = @"SCGetSevenTargetInfo")]
    public class SCGetSevenTargetInfo : IExtensible {
        /// <summary>
        /// This list has no setter, so protobuf-net adds decoded elements to the existing instance,
        /// and the field initializer must stay. It is not marked IsPacked, so each entry is written
        /// as its own tag 1 varint. An empty list writes nothing at all.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _hasReward = new System.Collections.Generic.List<int>();
        [ProtoMember(1, Name = @"hasReward", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> hasReward {
            get { return _hasReward; }
        }

        /// <summary>
        /// Same layout as hasReward, under tag 2. A reader cannot tell an empty list from an absent
        /// field, because both decode to zero entries.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _canReward = new System.Collections.Generic.List<int>();
        [ProtoMember(2, Name = @"canReward", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> canReward {
            get { return _canReward; }
        }

        /// <summary>
        /// Because DefaultValue matches the initializer, a totalTask of 0 is never written. A
        /// reader that receives no tag 3 keeps 0, so the value 0 still comes through even though it
        /// never appears in the bytes.
        /// </summary>
        private int _totalTask = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired = false, Name = @"totalTask", DataFormat = DataFormat.TwosComplement)]
        public int totalTask {
            get { return _totalTask; }
            set { _totalTask = value; }
        }

        /// <summary>
        /// The DefaultValue sits on its own attribute line but works the same as the combined form,
        /// so 0 is omitted. With TwosComplement, any negative value is sign-extended and takes ten
        /// bytes.
        /// </summary>
        private long _endTime = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// With DataFormat.Default a bool is written as a varint 0 or 1. Since the default is
        /// false, only true is sent: true becomes bytes 0x28 0x01, because the key (5 &lt;&lt; 3) |
        /// 0 is 40.
        /// </summary>
        private bool _finalReward = default(bool);
        [ProtoMember(5, IsRequired = false, Name = @"finalReward", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool finalReward {
            get { return _finalReward; }
            set { _finalReward = value; }
        }

        /// <summary>
        /// Worked example: curDay = 3 is written as 0x30 0x03, because the key (6 &lt;&lt; 3) | 0
        /// is 48. curDay = 0 produces no bytes.
        /// </summary>
        private int _curDay = default(int);
        [DefaultValue(default(int)), ProtoMember(6, IsRequired = false, Name = @"curDay", DataFormat = DataFormat.TwosComplement)]
        public int curDay {
            get { return _curDay; }
            set { _curDay = value; }
        }
        /// <summary>
        /// Stores fields from the stream whose numbers this class does not declare. It stays null
        /// until protobuf-net asks for it to be created.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it can only be reached through IExtensible.
        /// Extensible.GetExtensionObject creates the store lazily through the ref field when
        /// createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 领取7日福利
    [Serializable, ProtoContract(Name = @"CSClaimReward")]
    public class CSClaimReward : IExtensible {
        /// <summary>
        /// This is the only field, so when id is 0 the whole message encodes to zero bytes. A
        /// receiver therefore sees id 0 both when it was set to 0 and when it was never set.
        /// </summary>
        private int _id = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 领取7日福利
    [Serializable, ProtoContract(Name = @"SCClaimReward")]
    public class SCClaimReward : IExtensible {
        /// <summary>
        /// Each SingleObject is written as a length-delimited nested message under tag 1, in list
        /// order, and is decoded back in the same order.
        /// </summary>
        private readonly System.Collections.Generic.List<SingleObject> _items = new System.Collections.Generic.List<SingleObject>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SingleObject> items {
            get { return _items; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 野外boss请求退化boss信息
    [Serializable, ProtoContract(Name = @"CSGetYewaiBossInfo")]
    public class CSGetYewaiBossInfo : IExtensible {
        /// <summary>
        /// Declares no fields, so an instance encodes to an empty payload unless extension data was
        /// captured from an earlier read.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 野外boss退化boss信息
    [Serializable, ProtoContract(Name = @"SCGetYewaiBossInfo")]
    public class SCGetYewaiBossInfo : IExtensible {
        /// <summary>
        /// YeWaiBossInfo entries as nested messages under tag 1. Their order in the list is kept
        /// through a round trip.
        /// </summary>
        private readonly System.Collections.Generic.List<YeWaiBossInfo> _infos = new System.Collections.Generic.List<YeWaiBossInfo>();
        [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<YeWaiBossInfo> infos {
            get { return _infos; }
        }

        /// <summary>
        /// Omitted when 0, so a reader gets 0 both when the sender set 0 and when the sender never
        /// set it.
        /// </summary>
        private int _leftGetCount = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name = @"leftGetCount", DataFormat = DataFormat.TwosComplement)]
        public int leftGetCount {
            get { return _leftGetCount; }
            set { _leftGetCount = value; }
        }

        /// <summary>
        /// The string initializer doubles as the DefaultValue. The initial value is therefore never
        /// written, and it is what a reader sees when tag 3 is missing. The text is carried as-is
        /// and not parsed here.
        /// </summary>
        private string _limitNoRefrehTime = "";
        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name = @"limitNoRefrehTime", DataFormat = DataFormat.Default)]
        public string limitNoRefrehTime {
            get { return _limitNoRefrehTime; }
            set { _limitNoRefrehTime = value; }
        }

        /// <summary>
        /// Same rule as limitNoRefrehTime, under tag 4.
        /// </summary>
        private string _nolimitNoRefrehTime = "";
        [DefaultValue(""), ProtoMember(4, IsRequired = false, Name = @"nolimitNoRefrehTime", DataFormat = DataFormat.Default)]
        public string nolimitNoRefrehTime {
            get { return _nolimitNoRefrehTime; }
            set { _nolimitNoRefrehTime = value; }
        }

        /// <summary>
        /// This class never clears the list. Merging a second stream into the same instance appends
        /// to the TimePeroid entries already present instead of replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<TimePeroid> _doubleRewardTime = new System.Collections.Generic.List<TimePeroid>();
        [ProtoMember(5, Name = @"doubleRewardTime", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<TimePeroid> doubleRewardTime {
            get { return _doubleRewardTime; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // boss掉落
    [Serializable, ProtoContract(Name = @"SCSceneBossDropItem")]
    public class SCSceneBossDropItem : IExtensible {
        /// <summary>
        /// Unlike most classes in this namespace, SCSceneBossDropItem and SCSceneDropItem have no
        /// same-named partner with the other prefix.
        /// </summary>
        private long _bossGuid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"bossGuid", DataFormat = DataFormat.TwosComplement)]
        public long bossGuid {
            get { return _bossGuid; }
            set { _bossGuid = value; }
        }

        /// <summary>
        /// SelectedItem entries under tag 2. The same element type is used by SCSceneDropItem and
        /// by the crowd funding chestList.
        /// </summary>
        private readonly System.Collections.Generic.List<SelectedItem> _dropItems = new System.Collections.Generic.List<SelectedItem>();
        [ProtoMember(2, Name = @"dropItems", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SelectedItem> dropItems {
            get { return _dropItems; }
        }

        /// <summary>
        /// Declared as long here, while the field with the same name in SCSceneDropItem is int.
        /// Both are TwosComplement varints under tag 3, so the encoding matches and only the range
        /// each side can hold differs.
        /// </summary>
        private long _isEmailSend = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name = @"isEmailSend", DataFormat = DataFormat.TwosComplement)]
        public long isEmailSend {
            get { return _isEmailSend; }
            set { _isEmailSend = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 场景小怪
    [Serializable, ProtoContract(Name = @"SCSceneDropItem")]
    public class SCSceneDropItem : IExtensible {
        /// <summary>
        /// A guid of 0 is left off the wire, like every other scalar here that equals its default.
        /// </summary>
        private long _guid = default(long);
        [DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"guid", DataFormat = DataFormat.TwosComplement)]
        public long guid {
            get { return _guid; }
            set { _guid = value; }
        }

        private readonly System.Collections.Generic.List<SelectedItem> _dropItems = new System.Collections.Generic.List<SelectedItem>();
        [ProtoMember(2, Name = @"dropItems", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SelectedItem> dropItems {
            get { return _dropItems; }
        }

        /// <summary>
        /// Zero is omitted. A negative int still costs ten bytes, because TwosComplement
        /// sign-extends it to 64 bits before the varint is written.
        /// </summary>
        private int _isEmailSend = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired = false, Name = @"isEmailSend", DataFormat = DataFormat.TwosComplement)]
        public int isEmailSend {
            get { return _isEmailSend; }
            set { _isEmailSend = value; }
        }

        /// <summary>
        /// true is sent as 0x20 0x01, because the key (4 &lt;&lt; 3) | 0 is 32. false sends
        /// nothing.
        /// </summary>
        private bool _isSelf = default(bool);
        [DefaultValue(default(bool)), ProtoMember(4, IsRequired = false, Name = @"isSelf", DataFormat = DataFormat.Default)]
        public bool isSelf {
            get { return _isSelf; }
            set { _isSelf = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求战力排行榜
    [Serializable, ProtoContract(Name = @"CSGetFightCapacityActivityInfo")]
    public class CSGetFightCapacityActivityInfo : IExtensible {
        /// <summary>
        /// This message has no fields, so any instance of it serializes to an empty payload.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求战力排行榜
    [Serializable, ProtoContract(Name = @"SCGetFightCapacityActivityInfo")]
    public class SCGetFightCapacityActivityInfo : IExtensible {
        /// <summary>
        /// PlayerRankItem entries in list order. The serializer keeps that order, so the sender's
        /// ordering reaches the reader unchanged.
        /// </summary>
        private readonly System.Collections.Generic.List<PlayerRankItem> _rankInfo = new System.Collections.Generic.List<PlayerRankItem>();
        [ProtoMember(1, Name = @"rankInfo", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PlayerRankItem> rankInfo {
            get { return _rankInfo; }
        }

        /// <summary>
        /// Zero is omitted, so a rank of 0 cannot be told apart from a missing rank. A negative
        /// rank would take ten bytes.
        /// </summary>
        private int _myRank = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name = @"myRank", DataFormat = DataFormat.TwosComplement)]
        public int myRank {
            get { return _myRank; }
            set { _myRank = value; }
        }

        /// <summary>
        /// The property has the same name as its element type. C# still resolves the type in the
        /// generic arguments here, but other code in this class that means the type may need it
        /// qualified with the namespace.
        /// </summary>
        private readonly System.Collections.Generic.List<FightRankReward> _FightRankReward = new System.Collections.Generic.List<FightRankReward>();
        [ProtoMember(3, Name = @"FightRankReward", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<FightRankReward> FightRankReward {
            get { return _FightRankReward; }
        }

        /// <summary>
        /// heroStar uses tag 4 and follows the same omit-when-zero rule as myRank.
        /// </summary>
        private int _heroStar = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired = false, Name = @"heroStar", DataFormat = DataFormat.TwosComplement)]
        public int heroStar {
            get { return _heroStar; }
            set { _heroStar = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求众筹活动信息
    [Serializable, ProtoContract(Name = @"CSGetCrowdFundingActivityInfo")]
    public class CSGetCrowdFundingActivityInfo : IExtensible {
        /// <summary>
        /// This message has no fields and encodes to nothing apart from any preserved extension
        /// data.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求众筹活动信息
    [Serializable, ProtoContract(Name = @"SCGetCrowdFundingActivityInfo")]
    public class SCGetCrowdFundingActivityInfo : IExtensible {
        /// <summary>
        /// activityId is a string under tag 1. It is left off the wire while it still equals its
        /// initializer.
        /// </summary>
        private string _activityId = "";
        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.Default)]
        public string activityId {
            get { return _activityId; }
            set { _activityId = value; }
        }

        /// <summary>
        /// startTime and endTime are plain longs. Nothing here checks their unit or their order, so
        /// a start later than the end passes through unchanged.
        /// </summary>
        private long _startTime = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private long _endTime = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// The four list fields from tag 4 to tag 7 are each getter-only, with no setter to replace
        /// them. To fill them, add to the existing instance.
        /// </summary>
        private readonly System.Collections.Generic.List<RewardRecord> _rewardList = new System.Collections.Generic.List<RewardRecord>();
        [ProtoMember(4, Name = @"rewardList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<RewardRecord> rewardList {
            get { return _rewardList; }
        }

        /// <summary>
        /// ItemDetail is also the type of the single detail field in SCBuyCrowdFundingActivityItem.
        /// Here it is repeated under tag 5.
        /// </summary>
        private readonly System.Collections.Generic.List<ItemDetail> _itemList = new System.Collections.Generic.List<ItemDetail>();
        [ProtoMember(5, Name = @"itemList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ItemDetail> itemList {
            get { return _itemList; }
        }

        /// <summary>
        /// PaymentInfo entries under tag 6. Each one is written as its own length-delimited nested
        /// message.
        /// </summary>
        private readonly System.Collections.Generic.List<PaymentInfo> _paymentIdList = new System.Collections.Generic.List<PaymentInfo>();
        [ProtoMember(6, Name = @"paymentIdList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PaymentInfo> paymentIdList {
            get { return _paymentIdList; }
        }

        /// <summary>
        /// Tags 4 to 7 are all lists, so an activity with every list empty encodes at most tags 1
        /// to 3.
        /// </summary>
        private readonly System.Collections.Generic.List<SelectedItem> _chestList = new System.Collections.Generic.List<SelectedItem>();
        [ProtoMember(7, Name = @"chestList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SelectedItem> chestList {
            get { return _chestList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 众筹购买item
    [Serializable, ProtoContract(Name = @"CSBuyCrowdFundingActivityItem")]
    public class CSBuyCrowdFundingActivityItem : IExtensible {
        /// <summary>
        /// The split DefaultValue line behaves the same as the combined attribute used on the other
        /// string fields.
        /// </summary>
        private string _activityId = "";
        [ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string activityId {
            get { return _activityId; }
            set { _activityId = value; }
        }

        /// <summary>
        /// type, index and buyCount are independent varints under tags 2 to 4. Nothing here checks
        /// their ranges, and each one is left off the wire when it is 0.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        private int _buyCount = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired = false, Name = @"buyCount", DataFormat = DataFormat.TwosComplement)]
        public int buyCount {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 返回购买的item
    [Serializable, ProtoContract(Name = @"SCBuyCrowdFundingActivityItem")]
    public class SCBuyCrowdFundingActivityItem : IExtensible {
        /// <summary>
        /// A nested message with DefaultValue(null). When detail is null, tag 1 is skipped and the
        /// payload is empty. A reader that receives no tag 1 leaves detail null, so code must check
        /// for null before using its members.
        /// </summary>
        private ItemDetail _detail = default(ItemDetail);
        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
        public ItemDetail detail {
            get { return _detail; }
            set { _detail = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求兑换活动信息
    [Serializable, ProtoContract(Name = @"CSGetExchangeActivityInfo")]
    public class CSGetExchangeActivityInfo : IExtensible {
        /// <summary>
        /// Declares no fields, so the request body is empty on the wire.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求兑换活动信息
    [Serializable, ProtoContract(Name = @"SCGetExchangeActivityInfo")]
    public class SCGetExchangeActivityInfo : IExtensible {
        /// <summary>
        /// Tags 1 to 3 use the same numbers and formats as in SCGetCrowdFundingActivityInfo and
        /// SCGetTotalLoginActivityInfo.
        /// </summary>
        private string _activityId = "";
        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.Default)]
        public string activityId {
            get { return _activityId; }
            set { _activityId = value; }
        }

        private long _startTime = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// The separate DefaultValue line still makes an endTime of 0 drop out of the encoding.
        /// </summary>
        private long _endTime = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// ExchangeActivityItem entries under tag 4. An empty list adds no bytes.
        /// </summary>
        private readonly System.Collections.Generic.List<ExchangeActivityItem> _itemList = new System.Collections.Generic.List<ExchangeActivityItem>();
        [ProtoMember(4, Name = @"itemList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ExchangeActivityItem> itemList {
            get { return _itemList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求兑换
    [Serializable, ProtoContract(Name = @"CSGetExchangeActivityReward")]
    public class CSGetExchangeActivityReward : IExtensible {
        /// <summary>
        /// At 0 this message encodes to nothing, so an index of 0 looks the same as a missing index
        /// on arrival.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求兑换
    [Serializable, ProtoContract(Name = @"SCGetExchangeActivityReward")]
    public class SCGetExchangeActivityReward : IExtensible {
        /// <summary>
        /// An empty reply. The only data it can carry is preserved extension fields.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求累计登陆活动信息
    [Serializable, ProtoContract(Name = @"CSGetTotalLoginActivityInfo")]
    public class CSGetTotalLoginActivityInfo : IExtensible {
        /// <summary>
        /// This message has no fields, so an instance serializes to an empty payload.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求累计登陆活动信息
    [Serializable, ProtoContract(Name = @"SCGetTotalLoginActivityInfo")]
    public class SCGetTotalLoginActivityInfo : IExtensible {
        /// <summary>
        /// activityId, startTime and endTime take tags 1 to 3, laid out the same as in the other
        /// activity info messages in this namespace.
        /// </summary>
        private string _activityId = "";
        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.Default)]
        public string activityId {
            get { return _activityId; }
            set { _activityId = value; }
        }

        private long _startTime = default(long);
        [DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private long _endTime = default(long);
        [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// ActivityItem entries under tag 4, in list order.
        /// </summary>
        private readonly System.Collections.Generic.List<ActivityItem> _itemList = new System.Collections.Generic.List<ActivityItem>();
        [ProtoMember(4, Name = @"itemList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ActivityItem> itemList {
            get { return _itemList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求累计登陆的奖励
    [Serializable, ProtoContract(Name = @"CSGetTotalLoginActivityReward")]
    public class CSGetTotalLoginActivityReward : IExtensible {
        /// <summary>
        /// As in CSGetExchangeActivityReward, an index of 0 produces an empty payload.
        /// </summary>
        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求累计登陆的奖励
    [Serializable, ProtoContract(Name = @"SCGetTotalLoginActivityReward")]
    public class SCGetTotalLoginActivityReward : IExtensible {
        /// <summary>
        /// No declared fields. It decodes to a bare instance regardless of which known tags it
        /// receives, because unknown tags go to the extension store.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求双倍活动列表
    [Serializable, ProtoContract(Name = @"CSGetAllDoubleActivityList")]
    public class CSGetAllDoubleActivityList : IExtensible {
        /// <summary>
        /// Declares no fields, so the request is empty on the wire.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求双倍活动列表
    [Serializable, ProtoContract(Name = @"SCGetAllDoubleActivityList")]
    public class SCGetAllDoubleActivityList : IExtensible {
        /// <summary>
        /// DoubleActivityItem entries, the only declared field of this reply.
        /// </summary>
        private readonly System.Collections.Generic.List<DoubleActivityItem> _itemList = new System.Collections.Generic.List<DoubleActivityItem>();
        [ProtoMember(1, Name = @"itemList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DoubleActivityItem> itemList {
            get { return _itemList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求众筹活动奖励
    [Serializable, ProtoContract(Name = @"CSGetCrowdFundingActivityReward")]
    public class CSGetCrowdFundingActivityReward : IExtensible {
        /// <summary>
        /// type and index are separate varints under tags 1 and 2. When both are 0 the message is
        /// empty.
        /// </summary>
        private int _type = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        private int _index = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求众筹活动奖励
    [Serializable, ProtoContract(Name = @"SCGetCrowdFundingActivityReward")]
    public class SCGetCrowdFundingActivityReward : IExtensible {
        /// <summary>
        /// An empty reply, like SCGetExchangeActivityReward.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 公会信息
    [Serializable, ProtoContract(Name = @"CSGetUnionInfo")]
    public class CSGetUnionInfo : IExtensible {
        /// <summary>
        /// Has no fields, so it carries nothing apart from any preserved extension data.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 公会信息
    [Serializable, ProtoContract(Name = @"SCGetUnionInfo")]
    public class SCGetUnionInfo : IExtensible {
        /// <summary>
        /// A single nested UnionBaseInfo message, not a list. It follows the same null rule as
        /// detail: when it is null it is not written, and after a read without tag 1 it stays null.
        /// </summary>
        private UnionBaseInfo _recommends = default(UnionBaseInfo);
        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name = @"recommends", DataFormat = DataFormat.Default)]
        public UnionBaseInfo recommends {
            get { return _recommends; }
            set { _recommends = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
