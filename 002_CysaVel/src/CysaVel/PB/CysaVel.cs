/*
 * Declares protobuf-net message contracts that only hold data. Each class maps its properties to
 * numbered protocol buffer fields and has no logic beyond getters, setters and the extension hook.
 * When a serializer walks the ProtoMember attributes, it writes integers and bools as varints and
 * strings and nested messages as length-delimited records. It skips any value equal to its
 * declared default, so a zero, false or empty field costs no bytes. Many classes pair up by name,
 * differing only in a CS or SC prefix. Field numbers and wire types, not the C# property names,
 * decide whether two sides can read each other's bytes.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using CysaVel.PB;


namespace CysaVel.PB
{
    /// <summary>
    /// Carries one repeated field. The Name given to ProtoContract is the contract name
    /// protobuf-net uses for this type instead of the C# class name.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCGetActivityRechargeGiftReward")]
    public class SCGetActivityRechargeGiftReward : ProtoBuf.IExtensible
    {

        /// <summary>
        /// The list is created with the object and has no setter, so the getter never returns null.
        /// protobuf-net appends decoded items to this existing list, so deserializing into a reused
        /// instance adds to the entries already there.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.SingleObject> _rechargeGiftDetailInfo = new System.Collections.Generic.List<CysaVel.PB.SingleObject>();
        /// <summary>
        /// A repeated message field. Each SingleObject is written as its own length-delimited
        /// record under key byte 0x0A, in list order. An empty list writes nothing and reads back
        /// as an empty list.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name = @"rechargeGiftDetailInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.SingleObject> rechargeGiftDetailInfo
        {
            get { return _rechargeGiftDetailInfo; }
        }

        /// <summary>
        /// Stays null until protobuf-net has unknown fields to keep or a caller asks for the store
        /// with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible.
        /// Extensible.GetExtensionObject fills the field through the ref on demand, which keeps
        /// fields this contract does not declare when the object is read and written again.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to an empty payload, and an empty buffer
    /// deserializes to a valid instance.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSGetActivityLevelGiftRewardList")]
    public class CSGetActivityLevelGiftRewardList : ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its one field holds LevelReward entries rather than the SingleObject entries used by the
    /// reward messages above.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCGetActivityLevelGiftRewardList")]
    public class SCGetActivityLevelGiftRewardList : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Read-only and never null. Decoding appends to it rather than replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.LevelReward> _levelReward = new System.Collections.Generic.List<CysaVel.PB.LevelReward>();
        /// <summary>
        /// Repeated nested messages under field 1, one length-delimited record per element.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name = @"levelReward", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.LevelReward> levelReward
        {
            get { return _levelReward; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a single integer, so its whole payload is at most one key byte plus one varint.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSGetActivityLevelGiftReward")]
    public class CSGetActivityLevelGiftReward : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is both the initial value and the declared default, so a zero id is never sent and
        /// a missing field reads back as zero.
        /// </summary>
        private int _levelGiftId = default(int);
        /// <summary>
        /// TwosComplement is a plain varint. For example, 5 encodes as 0x08 0x05 and 300 as 0x08
        /// 0xAC 0x02. A negative int is sign-extended and always takes ten bytes after the key.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"levelGiftId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int levelGiftId
        {
            get { return _levelGiftId; }
            set { _levelGiftId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields of its own and reads from an empty buffer.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCGetActivityLevelGiftReward")]
    public class SCGetActivityLevelGiftReward : ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its layout, one int at field 1, matches CSAskActivityCumulationRechargeGift, so the bytes
    /// alone do not tell the two apart.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSAskActivityConsumeGift")]
    public class CSAskActivityConsumeGift : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because zero is the default, a zero value is omitted on the wire and the receiver sees
        /// the same zero.
        /// </summary>
        private int _activityTypeId = default(int);
        /// <summary>
        /// With IsRequired false, a missing field is accepted when decoding and simply leaves the
        /// property at zero.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines a repeated list with two scalar fields. Because protobuf fields may appear in any
    /// order, the list records and the scalars can be interleaved in the bytes.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCAskActivityConsumeGift")]
    public class SCAskActivityConsumeGift : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Read-only list that decoding fills by appending, one ActivityConsumeGiftInfo per field-1
        /// record.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.ActivityConsumeGiftInfo> _activityConsumeGiftInfo = new System.Collections.Generic.List<CysaVel.PB.ActivityConsumeGiftInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"activityConsumeGiftInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.ActivityConsumeGiftInfo> activityConsumeGiftInfo
        {
            get { return _activityConsumeGiftInfo; }
        }

        /// <summary>
        /// A 64-bit value, so totals beyond the int range fit without overflow.
        /// </summary>
        private long _hasConsumeValue = default(long);
        /// <summary>
        /// Key byte 0x10 (field 2, varint). For example, 1000 encodes as 0x10 0xE8 0x07, while a
        /// negative long takes ten bytes after the key.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hasConsumeValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long hasConsumeValue
        {
            get { return _hasConsumeValue; }
            set { _hasConsumeValue = value; }
        }
        /// <summary>
        /// Starts as string.Empty rather than null, so reading the property right after
        /// construction or decoding never yields null.
        /// </summary>
        private string _activityDescribe = string.Empty;
        /// <summary>
        /// Field 3 is a UTF-8, length-delimited string under key byte 0x1A. The empty string
        /// matches the declared default and is not written.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activityDescribe", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string activityDescribe
        {
            get { return _activityDescribe; }
            set { _activityDescribe = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two ints identify the target. Either one at zero is left out of the payload.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSGetActivityConsumeGiftReward")]
    public class CSGetActivityConsumeGiftReward : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1, varint. Shares its number and type with the single field of
        /// CSAskActivityConsumeGift.
        /// </summary>
        private int _activityTypeId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }
        /// <summary>
        /// Zero default, so the field is omitted when unset.
        /// </summary>
        private int _consumeGiftId = default(int);
        /// <summary>
        /// Key byte 0x10. If the same field number appears twice in a buffer, the last value read
        /// wins, following protocol buffer rules.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"consumeGiftId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int consumeGiftId
        {
            get { return _consumeGiftId; }
            set { _consumeGiftId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same field number, name, type and wire type as SCGetActivityRechargeGiftReward, so a buffer
    /// written from one decodes into the other.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCGetActivityConsumeGiftReward")]
    public class SCGetActivityConsumeGiftReward : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Never null. Repeated decoding into the same instance keeps adding entries.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.SingleObject> _rechargeGiftDetailInfo = new System.Collections.Generic.List<CysaVel.PB.SingleObject>();
        [ProtoBuf.ProtoMember(1, Name = @"rechargeGiftDetailInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.SingleObject> rechargeGiftDetailInfo
        {
            get { return _rechargeGiftDetailInfo; }
        }

        /// <summary>
        /// Unknown fields received with this message are kept here and written back out on
        /// reserialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only field 1 is declared. Anything else in the buffer goes to the extension store.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSAskActivityCumulationRechargeGift")]
    public class CSAskActivityCumulationRechargeGift : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero default, so an unset value adds no bytes.
        /// </summary>
        private int _activityTypeId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field numbers 1, 2 and 3 use the same wire types as SCAskActivityConsumeGift. Only the
    /// element type of the list differs, so the bytes have the same shape.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCAskActivityCumulationRechargeGift")]
    public class SCAskActivityCumulationRechargeGift : ProtoBuf.IExtensible
    {

        /// <summary>
        /// A repeated message field backed by a list that exists from construction and is appended
        /// to on decode.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.ActivityRechargeGiftInfo> _activityRechargeGiftInfo = new System.Collections.Generic.List<CysaVel.PB.ActivityRechargeGiftInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"activityRechargeGiftInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.ActivityRechargeGiftInfo> activityRechargeGiftInfo
        {
            get { return _activityRechargeGiftInfo; }
        }

        /// <summary>
        /// Encoded as a 64-bit varint under key 0x10. Zero is skipped.
        /// </summary>
        private long _hasRechargeValue = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hasRechargeValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long hasRechargeValue
        {
            get { return _hasRechargeValue; }
            set { _hasRechargeValue = value; }
        }
        /// <summary>
        /// Never null after construction. An absent field 3 leaves it empty.
        /// </summary>
        private string _activityDescribe = string.Empty;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activityDescribe", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string activityDescribe
        {
            get { return _activityDescribe; }
            set { _activityDescribe = value; }
        }

        /// <summary>
        /// Null until needed, and created through Extensible.GetExtensionObject below.
        /// </summary>
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two ints at fields 1 and 2, the same layout as CSGetActivityConsumeGiftReward.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSGetActivityCumulationRechargeGift")]
    public class CSGetActivityCumulationRechargeGift : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 varint. A zero value is omitted.
        /// </summary>
        private int _activityTypeId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int activityTypeId
        {
            get { return _activityTypeId; }
            set { _activityTypeId = value; }
        }
        /// <summary>
        /// Field 2 varint under key 0x10. Zero is the default and is not transmitted.
        /// </summary>
        private int _rechargeGiftId = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rechargeGiftId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int rechargeGiftId
        {
            get { return _rechargeGiftId; }
            set { _rechargeGiftId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps one repeated SingleObject field. Only the property name differs from the other
    /// single-list reward messages, and the name does not appear on the wire.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCGetActivityCumulationRechargeGift")]
    public class SCGetActivityCumulationRechargeGift : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Read-only list. protobuf-net adds decoded items into it instead of assigning a new list.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.SingleObject> _rechargeCumulationDetailInfo = new System.Collections.Generic.List<CysaVel.PB.SingleObject>();
        [ProtoBuf.ProtoMember(1, Name = @"rechargeCumulationDetailInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.SingleObject> rechargeCumulationDetailInfo
        {
            get { return _rechargeCumulationDetailInfo; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No declared fields, so serialization yields zero bytes unless extension data was captured.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSGetTeamDieInfo")]
    public class CSGetTeamDieInfo : ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One repeated PlayerTeamDieInfo field at number 1.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCGetTeamDieInfo")]
    public class SCGetTeamDieInfo : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Never null. Decoding into a reused object appends rather than replaces.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.PlayerTeamDieInfo> _playerteamDieinfo = new System.Collections.Generic.List<CysaVel.PB.PlayerTeamDieInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"playerteamDieinfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.PlayerTeamDieInfo> playerteamDieinfo
        {
            get { return _playerteamDieinfo; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three optional scalars. If all are default (0, 0, false), nothing is written and the payload
    /// is empty.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSCreateSceneTeam")]
    public class CSCreateSceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 varint. Omitted when zero.
        /// </summary>
        private int _purpose = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"purpose", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int purpose
        {
            get { return _purpose; }
            set { _purpose = value; }
        }
        /// <summary>
        /// Field 2 varint under key 0x10. Omitted when zero.
        /// </summary>
        private int _limitLevel = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"limitLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int limitLevel
        {
            get { return _limitLevel; }
            set { _limitLevel = value; }
        }
        /// <summary>
        /// Field 3 uses the Default format for bool, a varint holding 0 or 1. True encodes as 0x18
        /// 0x01, and false is not written.
        /// </summary>
        private bool _isAutoJoin = default(bool);
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isAutoJoin", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool isAutoJoin
        {
            get { return _isAutoJoin; }
            set { _isAutoJoin = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same field numbers and types as CSCreateSceneTeam, so a buffer made from one decodes cleanly
    /// into the other.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSFindSceneTeam")]
    public class CSFindSceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 varint. Zero is the default and adds no bytes.
        /// </summary>
        private int _purpose = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"purpose", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int purpose
        {
            get { return _purpose; }
            set { _purpose = value; }
        }
        private int _limitLevel = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"limitLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int limitLevel
        {
            get { return _limitLevel; }
            set { _limitLevel = value; }
        }
        /// <summary>
        /// Only true is transmitted. Its absence reads back as false.
        /// </summary>
        private bool _isAutoJoin = default(bool);
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isAutoJoin", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool isAutoJoin
        {
            get { return _isAutoJoin; }
            set { _isAutoJoin = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a repeated SceneTeamInfo field. An empty result serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCFindSceneTeam")]
    public class SCFindSceneTeam : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Read-only and never null. Items decoded from field-1 records are appended in order.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.SceneTeamInfo> _sceneSceneTeamInfos = new System.Collections.Generic.List<CysaVel.PB.SceneTeamInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"sceneSceneTeamInfos", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.SceneTeamInfo> sceneSceneTeamInfos
        {
            get { return _sceneSceneTeamInfos; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An int and a bool. The bool at field 2 uses key 0x10, since its field number differs from
    /// the bool in CSCreateSceneTeam.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSSceneTeamChat")]
    public class CSSceneTeamChat : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 varint. Skipped when zero.
        /// </summary>
        private int _purpose = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"purpose", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int purpose
        {
            get { return _purpose; }
            set { _purpose = value; }
        }
        /// <summary>
        /// Encoded as a 0 or 1 varint. Only true reaches the wire.
        /// </summary>
        private bool _isInviteQie = default(bool);
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isInviteQie", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool isInviteQie
        {
            get { return _isInviteQie; }
            set { _isInviteQie = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes a string, three ints and a repeated member list across fields 1 to 5.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCSceneTeamInfoChange")]
    public class SCSceneTeamInfoChange : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 string under key 0x0A. Empty is the default and is not written, so an absent id
        /// reads back as string.Empty.
        /// </summary>
        private string _teamId = string.Empty;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        /// <summary>
        /// Field 2 varint under key 0x10. Note the numbering is shifted by one compared with the CS
        /// team classes, where the int with this name is field 1.
        /// </summary>
        private int _purpose = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"purpose", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int purpose
        {
            get { return _purpose; }
            set { _purpose = value; }
        }
        /// <summary>
        /// Field 3 varint under key 0x18. Zero is omitted.
        /// </summary>
        private int _limitLevel = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"limitLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int limitLevel
        {
            get { return _limitLevel; }
            set { _limitLevel = value; }
        }

        /// <summary>
        /// Field 4 under key 0x22, one length-delimited SceneTeamMemberInfo per element. The list
        /// is appended to on decode, never reassigned.
        /// </summary>
        private readonly System.Collections.Generic.List<CysaVel.PB.SceneTeamMemberInfo> _members = new System.Collections.Generic.List<CysaVel.PB.SceneTeamMemberInfo>();
        [ProtoBuf.ProtoMember(4, Name = @"members", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CysaVel.PB.SceneTeamMemberInfo> members
        {
            get { return _members; }
        }

        /// <summary>
        /// Field 5 varint under key 0x28. A zero value is not transmitted.
        /// </summary>
        private int _loadingTime = default(int);
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"loadingTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int loadingTime
        {
            get { return _loadingTime; }
            set { _loadingTime = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single string at field 1, the same layout as CSAgreeInviteSceneTeam and
    /// CSRejectInviteSceneTeam.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSApplySceneTeam")]
    public class CSApplySceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty string is the default, so an unset id produces an empty payload.
        /// </summary>
        private string _teamId = string.Empty;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds one nested message. An instance with no player set serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCApplySceneTeamRequst")]
    public class SCApplySceneTeamRequst : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null is the default. A set value is written as a length-delimited nested
        /// PlayerSimpleInfo record under key 0x0A.
        /// </summary>
        private CysaVel.PB.PlayerSimpleInfo _playerInfo = null;
        /// <summary>
        /// If field 1 appears more than once, protocol buffer rules merge the later record into the
        /// same nested object rather than replacing it.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public CysaVel.PB.PlayerSimpleInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One long at field 1. CSRejectApplySceneTeam, CSInviteSceneTeam and CSRemoveSceneTeamMember
    /// share this exact layout.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSAgreeApplySceneTeam")]
    public class CSAgreeApplySceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// 64-bit id. Zero matches the default and is not sent.
        /// </summary>
        private long _playerId = default(long);
        /// <summary>
        /// Varint under key 0x08. For example, 1000 encodes as 0x08 0xE8 0x07.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Byte-for-byte the same layout as CSAgreeApplySceneTeam. Only the contract type tells them
    /// apart.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSRejectApplySceneTeam")]
    public class CSRejectApplySceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero default, so a zero id leaves the payload empty.
        /// </summary>
        private long _playerId = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single long field at number 1.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSInviteSceneTeam")]
    public class CSInviteSceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Omitted when zero. A negative id costs ten bytes after the key.
        /// </summary>
        private long _playerId = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A string, a nested message and an int at fields 1 to 3.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"SCInviteSceneTeamRequst")]
    public class SCInviteSceneTeamRequst : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 string. An empty id is not written and reads back as string.Empty.
        /// </summary>
        private string _teamId = string.Empty;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        /// <summary>
        /// Field 2 nested message under key 0x12. Left null when absent from the buffer.
        /// </summary>
        private CysaVel.PB.PlayerSimpleInfo _playerInfo = null;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public CysaVel.PB.PlayerSimpleInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }
        /// <summary>
        /// Field 3 varint under key 0x18. Omitted when zero.
        /// </summary>
        private int _teamPurpose = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamPurpose", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int teamPurpose
        {
            get { return _teamPurpose; }
            set { _teamPurpose = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One string at field 1. The layout matches CSRejectInviteSceneTeam and CSApplySceneTeam.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSAgreeInviteSceneTeam")]
    public class CSAgreeInviteSceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty value is skipped and comes back as string.Empty.
        /// </summary>
        private string _teamId = string.Empty;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same wire shape as CSAgreeInviteSceneTeam.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSRejectInviteSceneTeam")]
    public class CSRejectInviteSceneTeam : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 length-delimited string. Not written when empty.
        /// </summary>
        private string _teamId = string.Empty;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One long at field 1, identical in layout to CSAgreeApplySceneTeam.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"CSRemoveSceneTeamMember")]
    public class CSRemoveSceneTeamMember : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero default. Non-zero values are sent as a varint under key 0x08.
        /// </summary>
        private long _playerId = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// Created on demand by protobuf-net to hold any fields beyond field 1.
        /// </summary>
        private IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
