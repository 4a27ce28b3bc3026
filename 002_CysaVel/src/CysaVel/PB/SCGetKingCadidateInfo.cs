/*
 * Serializes four fields with protobuf-net: a repeated KingCadidateInfo list (1), a single
 * optional KingCadidateInfo (2), and two optional ints (3 and 4). SCVoteKing declares exactly the
 * same numbers, types and formats, so either can decode the other's bytes. All of the members are
 * independent, and nothing in this code ties the count in field 3 to the length of the list in
 * field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetKingCadidateInfo")]
    public class SCGetKingCadidateInfo : global::ProtoBuf.IExtensible
    {
        public SCGetKingCadidateInfo() {}
        /// <summary>
        /// The list is getter-only and readonly, so decoding adds entries to it. Each element is an
        /// unpacked, length-delimited submessage under tag 1. It is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<KingCadidateInfo> _cadidate = new global::System.Collections.Generic.List<KingCadidateInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"cadidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<KingCadidateInfo> cadidate
        {
            get { return _cadidate; }
        }

        /// <summary>
        /// Field 2 holds a separate nested entry. It is null by default and stays null when the
        /// input lacks it, so it must be checked before use.
        /// </summary>
        private KingCadidateInfo _personal = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"personal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public KingCadidateInfo personal
        {
            get { return _personal; }
            set { _personal = value; }
        }
        /// <summary>
        /// This is a plain varint int. Zero is omitted, so an absent field reads as 0.
        /// </summary>
        private int _cadidateAmount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cadidateAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cadidateAmount
        {
            get { return _cadidateAmount; }
            set { _cadidateAmount = value; }
        }
        /// <summary>
        /// Field 4 follows the same rule: it is varint-encoded, 0 is not sent, and a negative value
        /// would take ten bytes.
        /// </summary>
        private int _cadidateCostNext;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cadidateCostNext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cadidateCostNext
        {
            get { return _cadidateCostNext; }
            set { _cadidateCostNext = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
