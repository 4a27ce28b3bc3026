/*
 * Defines a protobuf-net message holding a repeated int field, protectTypes, together with a
 * nested ProtectType enum that names the values UNION, COUNTRY and SERVER.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureSetProtect")]
    [Serializable]
    public class CSDragonTreasureSetProtect : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and exposed through a getter only. protobuf-net fills this same
        /// list when reading, and an empty list writes nothing. Its elements are ints, so values
        /// outside the enum also pass through unchanged.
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
        #region Nested enum: ProtectType
      
        /// <summary>
        /// No member of this class uses this enum; it names the values 0, 1 and 2 and is registered
        /// as a protobuf contract.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ProtectType")]
        public enum ProtectType
        {
            
            [global::ProtoBuf.ProtoEnum(Name = @"UNION", Value = 0)]
            UNION = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"COUNTRY", Value = 1)]
            COUNTRY = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"SERVER", Value = 2)]
            SERVER = 2,
        }
        #endregion
  
    }
}
