/*
 * Defines a protobuf-net message that reports one ClickNpcResultType value, result, as field 1,
 * with the standard extension slot.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureClickBuilding")]
    [Serializable]
    public class SCDragonTreasureClickBuilding : global::ProtoBuf.IExtensible
    {
        private ClickNpcResultType _result;
        
        /// <summary>
        /// A result equal to SUCCESS is treated as the default and omitted when writing. Any other
        /// enum value is sent as a plain varint.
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
