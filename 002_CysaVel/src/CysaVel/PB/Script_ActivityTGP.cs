/*
 * Defines protobuf-net message contracts for several timed activities: a daily gift goal with
 * recharge progress, a limited hero draw with score ranking and score boxes, a luck draw with its
 * own ranking and score rewards, and a seven-target info message. Most types pair up under one
 * name behind a CS or SC prefix; each CS type holds one integer or nothing, while the SC types
 * hold lists and scalars such as end times, scores, ranks and costs. No type holds logic:
 * ProtoMember numbers fix the wire layout, DefaultValue attributes let scalars equal to their
 * default be skipped on write, and read-only lists are filled in place on read. Each class also
 * keeps a lazily created extension object, so fields it does not declare survive a read and write.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace CysaVel.PB {
    //--------------------------------------------------
    //----------------------ActivityTGP-------------------
    //--------------------------------------------------
    //活动--TGP--七日目标领取活动
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetDailyGiftInfo")]
    public class SCGetDailyGiftInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Backs repeated field 4. It is readonly and created up front, so the property has no
        /// setter and protobuf-net adds each decoded element to this existing list. Deserializing
        /// into an instance that already holds items therefore appends rather than replaces, so a
        /// reused instance must be cleared first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _singleObject = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        /// <summary>
        /// Backs field 1. TwosComplement means a plain varint: 0 is skipped through the
        /// DefaultValue attribute, and any negative value costs ten bytes on the wire.
        /// </summary>
        private long _endTime;
        /// <summary>
        /// Backs field 2. When it is left at 0 nothing is written, and a reader that sees no field
        /// 2 keeps the initial 0, so absent and zero cannot be told apart.
        /// </summary>
        private int _needRecharge;
        /// <summary>
        /// Backs field 3. Nothing here checks it against needRecharge or derives one from the
        /// other; any comparison is left to the code that reads the message.
        /// </summary>
        private int _todayRecharge;
        /// <summary>
        /// Backs repeated field 5. It is read-only for the same reason as _singleObject and
        /// likewise grows on a merge. An empty list writes no bytes, so a reader cannot tell an
        /// empty list from a missing one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _finalSingleObject = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        /// <summary>
        /// These three ints back fields 6, 7 and 8. There is no range check, so any 32-bit value,
        /// negatives included, round-trips unchanged, and 0 is never written.
        /// </summary>
        private int _goalDay;
        private int _status;
        private int _finalstatus;
        /// <summary>
        /// The wire key for field 1 is (1 &lt;&lt; 3) | 0 = 0x08. An endTime of 300 follows it as
        /// the varint bytes AC 02, because the low seven bits 0x2C get the continuation bit and the
        /// remaining 2 follows.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// Backs field 9 even though it is declared between properties; declaration order has no
        /// effect on the bytes. It starts as string.Empty to match DefaultValue(""), so an
        /// untouched photo is not written.
        /// </summary>
        private string _photo = string.Empty;
        /// <summary>
        /// This attribute is written as DefaultValue(0) rather than default(int). Both are the int
        /// 0, so skipping on write works the same as for the other int fields.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"needRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int needRecharge {
            get { return _needRecharge; }
            set { _needRecharge = value; }
        }

        /// <summary>
        /// Field 3 has the key (3 &lt;&lt; 3) | 0 = 0x18. A todayRecharge of 5 is written as the
        /// two bytes 18 05.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"todayRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int todayRecharge {
            get { return _todayRecharge; }
            set { _todayRecharge = value; }
        }

        /// <summary>
        /// Repeated message field 4. Each SingleObject is written as its own length-delimited entry
        /// with the key (4 &lt;&lt; 3) | 2 = 0x22, one entry per element in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> singleObject {
            get { return _singleObject; }
        }

        /// <summary>
        /// Entries of field 5 use the key 0x2A. Order inside the list is kept, while entries of
        /// fields 4 and 5 may be interleaved because a reader sorts them by number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"finalSingleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> finalSingleObject {
            get { return _finalSingleObject; }
        }

        /// <summary>
        /// Field 6 uses the key 0x30. Fields 6 to 8 follow the two lists because protobuf-net
        /// writes members in ascending field number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"goalDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int goalDay {
            get { return _goalDay; }
            set { _goalDay = value; }
        }

        /// <summary>
        /// Field 7 uses the key 0x38. It is an int status with no enum behind it, so any value the
        /// peer sends is accepted as is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int status {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Field 8 uses the key 0x40. It is separate from status, so each of the two values can be
        /// set and read without affecting the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"finalstatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int finalstatus {
            get { return _finalstatus; }
            set { _finalstatus = value; }
        }
        /// <summary>
        /// Field 9 is a string written as UTF-8 after the key (9 &lt;&lt; 3) | 2 = 0x4A and a
        /// length prefix. The empty string equals the DefaultValue and is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"photo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string photo {
            get { return _photo; }
            set { _photo = value; }
        }

        /// <summary>
        /// Explicit IExtensible implementation, so it is reachable only through the interface.
        /// protobuf-net calls it while reading to store fields with numbers this class does not
        /// declare, and while writing to emit them again. With createIfMissing false it returns
        /// null until something has been stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Null until the first unknown field is stored or a caller passes createIfMissing true. It
        /// is passed by ref so the Extensible helper can assign it in place.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    }

    //领取七日目标奖励
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetDailyGiftReward")]
    public class CSGetDailyGiftReward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Backs field 1, the only field. A type of 0 is not written, so the message then
        /// serializes to zero bytes and a reader sees 0 again.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Same extension hook as in every other message here. A peer that adds fields to this
        /// message does not lose them when this type reads and rewrites the message.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    /// <summary>
    /// Carries only a SingleObject list on field 1. With an empty list the whole message is zero
    /// bytes long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetDailyGiftReward")]
    public class SCGetDailyGiftReward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Read-only list, filled by appending on read. A fresh instance starts empty, and reusing
        /// one without clearing it mixes old and new items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _singleObject = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        [global::ProtoBuf.ProtoMember(1, Name = @"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> singleObject {
            get { return _singleObject; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    /// <summary>
    /// This type has no CS counterpart among these contracts and carries only a list of 64-bit
    /// values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamAllDeadChangeSword")]
    public class SCTeamAllDeadChangeSword : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated long field 1 with TwosComplement and no IsPacked. Each value is written with
        /// its own 0x08 key and a varint, so three values cost three keys, and negative values take
        /// ten bytes each.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _playerGuid = new global::System.Collections.Generic.List<long>();

        [global::ProtoBuf.ProtoMember(1, Name = @"playerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> playerGuid {
            get { return _playerGuid; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }
    //--------------------------------------------------
    //----------------------ActivityTGP-------------------
    //--------------------------------------------------
    //限时武将
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetLimitHeroInfo")]
    public class CSGetLimitHeroInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// CSGetLimitHeroInfo declares no fields. An instance serializes to zero bytes unless
        /// extension data kept from an earlier read is written back.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    /// <summary>
    /// The largest message here, with twelve fields. The four lists are on fields 1, 2, 3 and 8,
    /// and the eight scalars take the other numbers up to 12.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetLimitHeroInfo")]
    public class SCGetLimitHeroInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Lists and scalars are declared in a different order from their field numbers. Only the
        /// ProtoMember numbers decide the wire layout, so moving these declarations changes
        /// nothing, while renumbering breaks the match with the peer.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroRankReward> _rankReward = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroRankReward>();

        private long _endTime;
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> _scoreRank = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank>();

        /// <summary>
        /// Bool field 5 is written as varint 1 when true and skipped when false, so false and
        /// absent read the same.
        /// </summary>
        private bool _free;
        private int _score;
        private int _rank;
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreBox> _scoreBox = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreBox>();

        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitheroSimpleData> _herodata = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitheroSimpleData>();

        /// <summary>
        /// oneCost and tenCost back fields 9 and 10. Nothing here derives one from the other, so
        /// each must be read from the message.
        /// </summary>
        private int _oneCost;
        private int _tenCost;
        /// <summary>
        /// Backs field 11. SCLimitHeroLottery has a property with the same name on field 4, because
        /// field numbers are scoped to each message and need not match across them.
        /// </summary>
        private int _rubyLeftMustCounts;
        /// <summary>
        /// Backs field 12, a 64-bit varint with the key (12 &lt;&lt; 3) | 0 = 0x60.
        /// </summary>
        private long _limitHeroStartTime;
        [global::ProtoBuf.ProtoMember(1, Name = @"rankReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroRankReward> rankReward {
            get { return _rankReward; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"scoreRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> scoreRank {
            get { return _scoreRank; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"scoreBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreBox> scoreBox {
            get { return _scoreBox; }
        }

        /// <summary>
        /// In this message endTime is field 4, not field 1 as in SCGetDailyGiftInfo. Copying
        /// between the two types must go by property, never by raw bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// The DefaultValue(false) attribute sits before the ProtoMember attribute here. Attribute
        /// order has no effect, and a false value is still skipped on write.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool free {
            get { return _free; }
            set { _free = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Repeated field 8 holds LimitheroSimpleData entries. It falls between the scalar fields 7
        /// and 9 in number order, and that order is the order of writing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"herodata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitheroSimpleData> herodata {
            get { return _herodata; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"oneCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int oneCost {
            get { return _oneCost; }
            set { _oneCost = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"tenCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tenCost {
            get { return _tenCost; }
            set { _tenCost = value; }
        }

        /// <summary>
        /// The key for field 11 is (11 &lt;&lt; 3) | 0 = 0x58. A value of 0 is skipped like every
        /// other default scalar.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"rubyLeftMustCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyLeftMustCounts {
            get { return _rubyLeftMustCounts; }
            set { _rubyLeftMustCounts = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"limitHeroStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limitHeroStartTime {
            get { return _limitHeroStartTime; }
            set { _limitHeroStartTime = value; }
        }

        /// <summary>
        /// A copy of this message read by this type keeps any fields numbered above 12 in the
        /// extension object and writes them back out unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }

    //限时武将_刷新排行榜
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRefreshLimitInfo")]
    public class CSRefreshLimitInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// CSRefreshLimitInfo has no fields. It is zero bytes on the wire apart from any retained
        /// extension data.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    /// <summary>
    /// Holds a subset of SCGetLimitHeroInfo's data: scoreRank, score and rank, renumbered 1 to 3.
    /// The numbers differ, so the two types cannot decode each other's bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRefreshLimitInfo")]
    public class SCRefreshLimitInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Read-only list of LimitHeroScoreRank entries on field 1, filled by appending on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> _scoreRank = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank>();

        private int _score;
        private int _rank;
        [global::ProtoBuf.ProtoMember(1, Name = @"scoreRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> scoreRank {
            get { return _scoreRank; }
        }

        /// <summary>
        /// score is field 2 and rank is field 3 here, the reverse of SCLimitHeroLottery.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    //限时武将抽奖
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLimitHeroLottery")]
    public class CSLimitHeroLottery : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Backs field 1. Nothing here limits times to particular counts: 0 yields an empty message
        /// and a negative value costs ten bytes.
        /// </summary>
        private int _times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int times {
            get { return _times; }
            set { _times = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLimitHeroLottery")]
    public class SCLimitHeroLottery : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated SingleObject list on field 1. An empty result writes nothing for this field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _items = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        private int _rank;
        private int _score;
        private int _rubyLeftMustCounts;
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> _scoreRank = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank>();

        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> items {
            get { return _items; }
        }

        /// <summary>
        /// rank is field 2 and score is field 3 here, the reverse of SCRefreshLimitInfo, where
        /// score is 2 and rank is 3. A copy between them must map properties by name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Same name as field 11 of SCGetLimitHeroInfo but numbered 4 in this message. The number,
        /// not the name, decides which bytes fill it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rubyLeftMustCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rubyLeftMustCounts {
            get { return _rubyLeftMustCounts; }
            set { _rubyLeftMustCounts = value; }
        }

        /// <summary>
        /// scoreRank is the last field here, number 5, while SCRefreshLimitInfo puts it first as
        /// number 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"scoreRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> scoreRank {
            get { return _scoreRank; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    //限时武将分数宝箱
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSOpenLimitHeroBox")]
    public class CSOpenLimitHeroBox : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The only field, number 1. A score of 0 produces an empty message, which a reader decodes
        /// back as 0.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score {
            get { return _score; }
            set { _score = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCOpenLimitHeroBox")]
    public class SCOpenLimitHeroBox : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _items = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        /// <summary>
        /// _boxscroe backs field 2. Binary protobuf carries only the number 2 on the wire, so
        /// renaming the property or its Name string would not change the bytes.
        /// </summary>
        private int _boxscroe;
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> items {
            // Read-only SingleObject list on field 1, appended to on read.
            get { return _items; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"boxscroe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int boxscroe {
            get { return _boxscroe; }
            set { _boxscroe = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }

    //洛神降临
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetLuckDrawInfo")]
    public class CSGetLuckDrawInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// CSGetLuckDrawInfo declares no fields and is zero bytes on the wire apart from any
        /// retained extension data.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }

    /// <summary>
    /// Its data resembles parts of SCGetLimitHeroInfo, but the numbering is its own: endTime 1,
    /// items 2, ranks 3, myScore 4, myRank 5, free 6, oneCost 7, tenCost 8.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetLuckDrawInfo")]
    public class SCGetLuckDrawInfo : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _items = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        private long _endTime;
        private int _myScore;
        private int _myRank;
        /// <summary>
        /// Reuses LimitHeroScoreRank as its entry type on field 3, so ranking entries share one
        /// nested contract with the limited hero messages.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> _ranks = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank>();

        /// <summary>
        /// Bool field 6: true is written as 1, and false is skipped and decoded back as false.
        /// </summary>
        private bool _free;
        private int _oneCost;
        private int _tenCost;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> items {
            get { return _items; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> ranks {
            get { return _ranks; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myScore {
            get { return _myScore; }
            set { _myScore = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myRank {
            get { return _myRank; }
            set { _myRank = value; }
        }

        [global::System.ComponentModel.DefaultValue(false)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool free {
            get { return _free; }
            set { _free = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"oneCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int oneCost {
            get { return _oneCost; }
            set { _oneCost = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"tenCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tenCost {
            get { return _tenCost; }
            set { _tenCost = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRefreshRank")]
    public class CSRefreshRank : global::ProtoBuf.IExtensible {
        /// <summary>
        /// CSRefreshRank has no fields and is zero bytes long unless extension data was kept.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    /// <summary>
    /// ranks is field 1 here but field 3 in SCGetLuckDrawInfo, and myScore and myRank are 2 and 3
    /// here but 4 and 5 there.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRefreshRank")]
    public class SCRefreshRank : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Read-only ranks list, appended to on read. A fresh instance is needed for each reply
        /// unless the list is cleared.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> _ranks = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank>();

        private int _myScore;
        private int _myRank;
        [global::ProtoBuf.ProtoMember(1, Name = @"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> ranks {
            get { return _ranks; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myScore {
            get { return _myScore; }
            set { _myScore = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myRank {
            get { return _myRank; }
            set { _myRank = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }

    //洛神降临抽rong
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLuckDrawLottery")]
    public class CSLuckDrawLottery : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Backs field 1 with no bounds. A value of 10 is written as 08 0A, and 0 is not written at
        /// all.
        /// </summary>
        private int _times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int times {
            get { return _times; }
            set { _times = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLuckDrawLottery")]
    public class SCLuckDrawLottery : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated int field 1, unpacked because IsPacked is not set, so each element carries its
        /// own key. For itemIndex [2, 5] the bytes are 08 02 08 05. The message does not say what
        /// the indexes refer to.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _itemIndex = new global::System.Collections.Generic.List<int>();
        private int _myScore;
        private int _myRank;
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> _ranks = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank>();

        /// <summary>
        /// Unlike SCLimitHeroLottery, which returns SingleObject entries, this field returns only
        /// integers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"itemIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemIndex {
            get { return _itemIndex; }
        }

        /// <summary>
        /// ranks is field 2 here, while myScore and myRank follow as 3 and 4. Each of the three
        /// luck draw replies numbers these fields differently.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreRank> ranks {
            get { return _ranks; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myScore {
            get { return _myScore; }
            set { _myScore = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myRank {
            get { return _myRank; }
            set { _myRank = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetRewardByType")]
    public class CSGetRewardByType : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Backs field 1. A type of 0 is not written, and nothing in this message ties the value to
        /// which list SCGetRewardByType fills.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetRewardByType")]
    public class SCGetRewardByType : global::ProtoBuf.IExtensible {
        /// <summary>
        /// rankItems is field 1 and scoreItems is field 2. They are independent read-only lists, so
        /// a reply may fill one, both or neither.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroRankReward> _rankItems = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroRankReward>();

        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreBox> _scoreItems = new global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreBox>();

        [global::ProtoBuf.ProtoMember(1, Name = @"rankItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroRankReward> rankItems {
            get { return _rankItems; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"scoreItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.LimitHeroScoreBox> scoreItems {
            get { return _scoreItems; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetLuckDrawScoreReward")]
    public class CSGetLuckDrawScoreReward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The only field, number 1. Any int round-trips, including 0, which is sent as an empty
        /// message.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score {
            get { return _score; }
            set { _score = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetLuckDrawScoreReward")]
    public class SCGetLuckDrawScoreReward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Read-only SingleObject list on field 1, appended to when a message is read into an
        /// existing instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _items = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();

        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> items {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        private global::ProtoBuf.IExtension extensionObject;
    }


    //--------------------------------------------------
    //----------------------ActivityTGP-------------------
    //--------------------------------------------------
    //活动--TGP--七日目标领取活动
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetSevenTargetInfo")]
    public class CSGetSevenTargetInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// CSGetSevenTargetInfo declares no fields. An instance serializes to zero bytes apart from
        /// any retained extension data.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Null until unknown fields are read or a caller passes createIfMissing true, as in every
        /// class here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    }

}
