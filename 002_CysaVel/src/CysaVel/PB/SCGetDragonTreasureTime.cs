/*
 * Defines a protobuf-net message carrying four 64-bit time values as fields 1 to 4: a start and an
 * end for signing, and a start and an end for the activity.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCGetDragonTreasureTime")]
    [Serializable]
    public class SCGetDragonTreasureTime : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each value defaults to 0, and a 0 is skipped when writing. Any of the four may be
        /// missing on the wire and read back as 0.
        /// </summary>
        private long _signStartTime;
        private long _signEndTime;
        private long _activityStartTime;
        private long _activityEndTime;
        
        /// <summary>
        /// No ordering is checked, such as start before end. Values are stored and sent exactly as
        /// set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"signStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long signStartTime
        {
            get { return _signStartTime; }
            set { _signStartTime = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"signEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long signEndTime
        {
            get { return _signEndTime; }
            set { _signEndTime = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activityStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activityStartTime
        {
            get { return _activityStartTime; }
            set { _activityStartTime = value; }
        }
        /// <summary>
        /// Under TwosComplement, a value below 128 takes one varint byte and larger values take
        /// more. A negative value always takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"activityEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activityEndTime
        {
            get { return _activityEndTime; }
            set { _activityEndTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
