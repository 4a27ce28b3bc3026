/*
 * Protobuf-net message for a role: a 64-bit playerId plus sid, nickName and styleId. Every field
 * is optional and keyed by its field number.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"Role")]
    [global::System.Serializable]
    public class Role : global::ProtoBuf.IExtensible
    {
        public Role() { }

        private long _playerId = default(long);

        /// <summary>
        /// TwosComplement is a plain varint: small positive ids take few bytes, but any negative
        /// value takes 10 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private int _sid = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null. The matching DefaultValue means an empty name is
        /// not written.
        /// </summary>
        private string _nickName = "";

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        private int _styleId = default(int);

        /// <summary>
        /// styleId of 0 is omitted, so a reader cannot tell it apart from an unset value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"styleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int styleId
        {
            get { return _styleId; }
            set { _styleId = value; }
        }

        /// <summary>
        /// Keeps unknown fields from newer senders so they are written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
