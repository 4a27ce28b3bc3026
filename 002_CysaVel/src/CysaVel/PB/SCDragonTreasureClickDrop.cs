/*
 * Defines a protobuf-net message with a single enum field, result of type ClickNpcResultType,
 * numbered 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureClickDrop")]
    [Serializable]
    public class SCDragonTreasureClickDrop : global::ProtoBuf.IExtensible
    {
        private ClickNpcResultType _result;
        
        /// <summary>
        /// A SUCCESS result matches the DefaultValue attribute and is not written. On reading, an
        /// absent field leaves result as the instance already held it.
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
