/*
 * Carries a repeated field 1 whose elements are BattleCellPositionSync entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBattleCellPositionSync")]
    public class SCBattleCellPositionSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Decoding matches on field number 1 and the element type; the Name text is not part of
        /// the encoding. Each element is written with tag byte 10 and its own length. Decoded
        /// elements are appended to this readonly list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CysaVel.PB.BattleCellPositionSync> _battleCellAttributeSync = new global::System.Collections.Generic.List<CysaVel.PB.BattleCellPositionSync>();
        [global::ProtoBuf.ProtoMember(1, Name = @"battleCellAttributeSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CysaVel.PB.BattleCellPositionSync> battleCellAttributeSync
        {
            get { return _battleCellAttributeSync; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
