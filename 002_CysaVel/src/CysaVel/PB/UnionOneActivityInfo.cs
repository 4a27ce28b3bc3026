/*
 * Protobuf-net message for one activity entry: an item id, a list of SingleObject rewards, an open
 * level, a union level and a copy id. The reward list has no setter and always exists, and the
 * integers are optional varints omitted when zero. The list is declared between tags 1 and 3, but
 * only the tag numbers matter on the wire.
 */
using System;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnionOneActivityInfo")]
    public class UnionOneActivityInfo : global::ProtoBuf.IExtensible
    {
        private int _itemId;
        /// <summary>
        /// Getter-only list, so decoding appends into it. Clear it before reusing an instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SingleObject> _rewards = new global::System.Collections.Generic.List<SingleObject>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleObject> rewards
        {
            get { return _rewards; }
        }

        /// <summary>
        /// openLevel and unionLevel are both unchecked ints; the class does not compare them or
        /// enforce a minimum.
        /// </summary>
        private int _openLevel;
        private int _unionLevel;
        private int _copyId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"openLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int openLevel
        {
            get { return _openLevel; }
            set { _openLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"unionLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int unionLevel
        {
            get { return _unionLevel; }
            set { _unionLevel = value; }
        }

        /// <summary>
        /// UnionActivityInfo also has a copyId under tag 5, and nothing here links the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"copyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int copyId
        {
            get { return _copyId; }
            set { _copyId = value; }
        }

        /// <summary>
        /// Returns the lazily created store of unrecognized tags, or null when none exists and
        /// createIfMissing is false.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
