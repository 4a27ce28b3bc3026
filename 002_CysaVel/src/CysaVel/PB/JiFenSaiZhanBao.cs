/*
 * Protobuf-net message carrying a list of report strings and a ChampionsFightType value under tags
 * 1 and 2.
 */
using System;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"JiFenSaiZhanBao")]
    public class JiFenSaiZhanBao : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each string is written as its own tag 1 entry in list order. The list is never null but
        /// may be empty, and decoding into a used instance appends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _reportInfos = new global::System.Collections.Generic.List<string>();

        [global::ProtoBuf.ProtoMember(1, Name = @"reportInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> reportInfos
        {
            get { return _reportInfos; }
        }

        /// <summary>
        /// The enum is written as a varint of its underlying value. Its zero value is the default
        /// and is not serialized.
        /// </summary>
        private ChampionsFightType _fightNum;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ChampionsFightType))]
        public ChampionsFightType fightNum
        {
            get { return _fightNum; }
            set { _fightNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
