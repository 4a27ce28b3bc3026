/*
 * Defines a protobuf-net message named SCBuyArenaAttackNum that carries two ints,
 * buyAttackNumCount (tag 1) and leftAttackNum (tag 2).
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBuyArenaAttackNum")]
    public class SCBuyArenaAttackNum : global::ProtoBuf.IExtensible
    {
        private int _buyAttackNumCount;
        private int _leftAttackNum;

        public SCBuyArenaAttackNum() { }

        /// <summary>
        /// A varint with no zigzag step. A value of 0 is not written, so a reader sees 0 both when
        /// the sender set 0 and when the field was absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buyAttackNumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buyAttackNumCount
        {
            get { return _buyAttackNumCount; }
            set { _buyAttackNumCount = value; }
        }

        /// <summary>
        /// Follows the same rule as tag 1. For example, a leftAttackNum of 3 is written as a
        /// one-byte key followed by the single varint byte 3, while 0 produces no bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"leftAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int leftAttackNum
        {
            get { return _leftAttackNum; }
            set { _leftAttackNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Preserves unmatched wire fields across a read and write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
