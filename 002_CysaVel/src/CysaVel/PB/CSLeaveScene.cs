/*
 * A protobuf-net contract with three optional fields: an int64 playerId on tag 1, a LeaveReason
 * value on tag 2 and an int32 targetSceneType on tag 3. The nested LeaveReason enum fixes the
 * numbers, 0 through 13, that tag 2 may carry. Any field left at its default is skipped when
 * written, and unrecognised fields read in are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLeaveScene")]
    public partial class CSLeaveScene : global::ProtoBuf.IExtensible
    {
        public CSLeaveScene() {}
        
        private long _playerId;
        /// <summary>
        /// A playerId of 0 matches DefaultValue and is not sent, so 0 and an absent id read back
        /// alike.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private CSLeaveScene.LeaveReason _leaveReason;
        /// <summary>
        /// The enum goes on the wire as the varint of its number; DEFAULT is 0 and equals
        /// DefaultValue, so a DEFAULT reason is never written and a message without tag 2 reads
        /// back as DEFAULT.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaveReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CSLeaveScene.LeaveReason.DEFAULT)]
        public CSLeaveScene.LeaveReason leaveReason
        {
            get { return _leaveReason; }
            set { _leaveReason = value; }
        }
        private int _targetSceneType;
        /// <summary>
        /// Written as an int32 varint; 0 is the default and is not sent, so a receiver cannot tell
        /// 0 from a missing value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetSceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int targetSceneType
        {
            get { return _targetSceneType; }
            set { _targetSceneType = value; }
        }

        /// <summary>
        /// The Value in each ProtoEnum attribute is what travels on the wire, not the member order,
        /// so renumbering a member changes the protocol; a new member needs a number not yet used
        /// here, such as 14.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"LeaveReason")]
        public enum LeaveReason
        {

            /// <summary>
            /// DEFAULT has to stay 0: the leaveReason DefaultValue points to it, and an unset
            /// backing field holds 0, which is DEFAULT.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"DEFAULT", Value = 0)]
            DEFAULT = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_OFFLINE", Value = 1)]
            PLAYER_OFFLINE = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"MAINTOWN_REBORN", Value = 2)]
            MAINTOWN_REBORN = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"TRANSFER_DIRECT", Value = 3)]
            TRANSFER_DIRECT = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"TRANSFER_GATE", Value = 4)]
            TRANSFER_GATE = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"FUBEN_FIGHT", Value = 5)]
            FUBEN_FIGHT = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"CHANGE_LINE", Value = 6)]
            CHANGE_LINE = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"COUNTRY_BATTLE", Value = 7)]
            COUNTRY_BATTLE = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"WORLDBOSS_BATTLE", Value = 8)]
            WORLDBOSS_BATTLE = 8,
			[global::ProtoBuf.ProtoEnum(Name = @"BreakThrough_BATTLE", Value = 9)]
			BreakThrough_BATTLE = 9,
			[global::ProtoBuf.ProtoEnum(Name = @"BLOOD_BATTLE", Value = 10)]
			BLOOD_BATTLE = 10,
            [global::ProtoBuf.ProtoEnum(Name = @"NEW_PLAYER", Value = 11)]
            NEW_PLAYER = 11,
            [global::ProtoBuf.ProtoEnum(Name = @"DRAGIN_TREASURE", Value = 12)]
            DRAGIN_TREASURE = 12,
            [global::ProtoBuf.ProtoEnum(Name = @"QieCuo_Leave", Value = 13)]
            QieCuo_Leave = 13
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields from the wire that this class does not declare, so they survive a read and
        /// write; created lazily only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
