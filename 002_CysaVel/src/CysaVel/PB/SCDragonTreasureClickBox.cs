/*
 * Defines a protobuf-net message with a single result field of type ClickNpcResultType, stored as
 * field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureClickBox")]
    [Serializable]
    public class SCDragonTreasureClickBox : global::ProtoBuf.IExtensible
    {
        private ClickNpcResultType _result;
        
        /// <summary>
        /// The enum is written as its integer value. A result equal to SUCCESS matches the declared
        /// default and is left off the wire, so only other outcomes add bytes to the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(ClickNpcResultType.SUCCESS)]
        public ClickNpcResultType result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
