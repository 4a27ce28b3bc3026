/*
 * Defines a protobuf-net message named CSBuyArenaAttackNum that holds a single bool flag under tag
 * 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSBuyArenaAttackNum")]
    public class CSBuyArenaAttackNum : global::ProtoBuf.IExtensible
    {
        private bool _useArenaCardGoods;


        public CSBuyArenaAttackNum() { }

        /// <summary>
        /// Written as a varint of 0 or 1. Because false is the declared default, false is omitted
        /// on write, so an empty message and one with the flag set to false decode identically.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"useArenaCardGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool useArenaCardGoods
        {
            get { return _useArenaCardGoods; }
            set { _useArenaCardGoods = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores unmatched wire fields and creates the store only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
