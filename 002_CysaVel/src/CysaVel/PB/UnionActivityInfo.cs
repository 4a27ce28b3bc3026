/*
 * Protobuf-net message describing one activity with eight optional fields: id, type, a time text,
 * a short description, a copy id, an open flag and start and end times. Each field has a
 * DefaultValue matching its initial value, so zeros, false and empty strings are left off the wire
 * and restored from the initializers on decode. Nothing here checks the values against each other.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnionActivityInfo")]
    public class UnionActivityInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// activityType is a plain int rather than an enum, so any value round-trips without
        /// validation.
        /// </summary>
        private int _activityId;
        private int _activityType;
        /// <summary>
        /// The strings start empty, matching DefaultValue(""), so a decoded message without tag 3
        /// or 4 gives empty strings rather than null.
        /// </summary>
        private string _activityTime = string.Empty;
        private string _smallDes = string.Empty;
        private int _copyId;
        private bool _isOpen;
        private long _startTime;
        private long _endTime;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags from the input are kept here and written back when this activity is
        /// re-serialized.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"activityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }

        /// <summary>
        /// activityTime is free text kept apart from the numeric startTime and endTime, and the
        /// class does not keep them in step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"activityTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activityTime
        {
            get { return _activityTime; }
            set { _activityTime = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"smallDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smallDes
        {
            get { return _smallDes; }
            set { _smallDes = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"copyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int copyId
        {
            get { return _copyId; }
            set { _copyId = value; }
        }

        /// <summary>
        /// A bool encodes as varint 0 or 1. False is the default and is omitted, so a closed
        /// activity and an unset flag look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        /// <summary>
        /// startTime and endTime are independent, and the code accepts an end before the start.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
    }
}
