/*
 * Serializes a repeated KingCadidateInfo list (1), one optional KingCadidateInfo (2), and two
 * optional ints (3 and 4). These field numbers, types and formats match SCGetKingCadidateInfo
 * exactly, so keeping the two in step preserves their interchangeable wire format. The code does
 * not link field 3's count to the number of list entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCVoteKing")]
    public class SCVoteKing : global::ProtoBuf.IExtensible
    {
        public SCVoteKing() {}
        /// <summary>
        /// Decoding fills this existing list in place with one entry per tag-1 submessage, keeping
        /// wire order. It cannot be reassigned, and it is empty rather than null when nothing
        /// arrives.
        /// </summary>
        private readonly global::System.Collections.Generic.List<KingCadidateInfo> _cadidate = new global::System.Collections.Generic.List<KingCadidateInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"cadidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<KingCadidateInfo> cadidate
        {
            get { return _cadidate; }
        }

        /// <summary>
        /// Null by default and omitted when null. After decoding it remains null unless field 2 is
        /// present.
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
        /// Written as a varint only when non-zero, so a received 0 and an absent field look the
        /// same.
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
        /// Field 4 is also an optional varint int with a default of 0. A negative value is encoded
        /// in ten bytes.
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
