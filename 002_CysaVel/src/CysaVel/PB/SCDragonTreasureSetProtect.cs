/*
 * Defines a protobuf-net message with one repeated int field, protectTypes, as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureSetProtect")]
    [Serializable]
    public class SCDragonTreasureSetProtect : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is getter-only and created empty. Packing is not enabled, so each element is
        /// written as its own varint entry under tag 1, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _protectTypes = new List<int>();
        
        [global::ProtoBuf.ProtoMember(1, Name = @"protectTypes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> protectTypes
        {
            get { return _protectTypes; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
