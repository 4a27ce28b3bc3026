/*
 * Protobuf-net message holding four long time values (wait, no-change, fight start and fight end)
 * and an integer step. All five are optional varints omitted when zero, so an unset time and a
 * time of 0 read back the same. No relation between the values, such as start before end, is
 * checked here.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightTime")]
    public class FightTime : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This class does not fix the unit of these longs; whatever the sender uses passes through
        /// unchanged.
        /// </summary>
        private long _waitTime;
        private long _noChangeTime;
        private long _startFightTime;
        private long _endFightTime;
        private int _step;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"waitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long waitTime
        {
            get { return _waitTime; }
            set { _waitTime = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"noChangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long noChangeTime
        {
            get { return _noChangeTime; }
            set { _noChangeTime = value; }
        }

        /// <summary>
        /// startFightTime and endFightTime have independent setters, so an end earlier than the
        /// start is accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"startFightTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long startFightTime
        {
            get { return _startFightTime; }
            set { _startFightTime = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"endFightTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endFightTime
        {
            get { return _endFightTime; }
            set { _endFightTime = value; }
        }

        /// <summary>
        /// step is stored as given with no range check, and a negative step costs ten bytes as a
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }
    }

}
