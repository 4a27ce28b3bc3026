/*
 * Defines a protobuf-net message named CSArenaWorshipPlayer that carries one long under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSArenaWorshipPlayer")]
    public class CSArenaWorshipPlayer : global::ProtoBuf.IExtensible
    {

        private long _playerId;
        public CSArenaWorshipPlayer() { }

        /// <summary>
        /// The value is a varint with no zigzag step, so negative ids take ten bytes. IsRequired is
        /// false and the default is 0, so a zero id is not written, and an empty payload decodes to
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps tags that match no member so they are written back unchanged when the instance is
        /// re-serialized.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
