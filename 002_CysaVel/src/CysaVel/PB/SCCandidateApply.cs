/*
 * Serializes a repeated list of KingCadidateInfo submessages at field number 1. The same field
 * also opens SCGetKingCadidateInfo and SCVoteKing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCandidateApply")]
    public class SCCandidateApply : global::ProtoBuf.IExtensible
    {
        public SCCandidateApply() {}
        /// <summary>
        /// This getter-only list is filled in place by protobuf-net, one entry per occurrence of
        /// field 1 in order. Each entry is a separate length-delimited submessage. With no entries
        /// the list is empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<KingCadidateInfo> _cadidate = new global::System.Collections.Generic.List<KingCadidateInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"cadidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<KingCadidateInfo> cadidate
        {
            get { return _cadidate; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
