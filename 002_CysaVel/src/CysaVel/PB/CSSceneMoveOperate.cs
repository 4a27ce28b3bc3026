/*
 * A protobuf-net contract wrapping one optional MoveOperate object on tag 1, plus an extension
 * store for fields it does not declare.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSSceneMoveOperate")]
    public partial class CSSceneMoveOperate : global::ProtoBuf.IExtensible
    {
        public CSSceneMoveOperate() { }

        private MoveOperate _move;
        /// <summary>
        /// DataFormat.Default writes the nested MoveOperate as a length-prefixed sub-message; a
        /// null move is omitted and a receiver then gets null, so readers must check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MoveOperate move
        {
            get { return _move; }
            set { _move = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
