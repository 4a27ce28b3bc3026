/*
 * Protobuf-net message with an integer rank and a float rate. Both are optional and are skipped
 * when zero.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsGambleSimpleInfo")]
    public class ChampionsGambleSimpleInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Varint-encoded, and rank 0 is the default, so it is omitted.
        /// </summary>
        private int _rank;
        private float _compensateRate;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// FixedSize stores the float in four bytes whatever its value. A rate of 0.0 matches the
        /// default and is not written, so it cannot be told apart from a missing one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"compensateRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float compensateRate
        {
            get { return _compensateRate; }
            set { _compensateRate = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
