/*
 * Protobuf-net message describing one move: a guid, a target X and Z position and a move speed.
 * ChampionsPlaybackInfo keeps a list of these under its move tag.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsMoveOperate")]
    public class ChampionsMoveOperate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only X and Z of the target are carried, and this message has no Y component.
        /// </summary>
        private long _guid;
        private float _targetPosX;
        private float _targetPosZ;
        private float _moveSpeed;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Each float is a fixed four-byte field. A coordinate of exactly 0.0 equals the default
        /// and is left out, and it decodes back to 0.0, so the value is preserved.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float targetPosX
        {
            get { return _targetPosX; }
            set { _targetPosX = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"targetPosZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float targetPosZ
        {
            get { return _targetPosZ; }
            set { _targetPosZ = value; }
        }

        /// <summary>
        /// moveSpeed has no range check here, so negative or zero values pass through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
