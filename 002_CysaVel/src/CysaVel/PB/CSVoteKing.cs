/*
 * Defines a protobuf-net message with a single optional long at field number 1, and keeps
 * undeclared fields in an extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSVoteKing")]
    public class CSVoteKing : global::ProtoBuf.IExtensible
    {
        public CSVoteKing() { }
        private long _playerId;
        /// <summary>
        /// This uses plain varint encoding rather than zigzag, so negative ids take ten bytes. An
        /// id of 0 matches the default and is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
