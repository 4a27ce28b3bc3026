/*
 * Protobuf-net message made of four repeated fields: InstPlayerFuben sub-messages on field 1,
 * InstPlayerChapterBox sub-messages on field 2, and two integer id lists on fields 3 and 4. None
 * has a setter, so decoding fills the existing lists.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="SCGetPlayerFubenInfo")]
    public class SCGetPlayerFubenInfo : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Both message lists are created once and exposed read-only. Merging a second payload into
        /// the same instance appends to them instead of replacing them.
        /// </summary>
        private readonly List<InstPlayerFuben> _fubens = new List<InstPlayerFuben>();
        private readonly List<InstPlayerChapterBox> _chapterBoxes = new List<InstPlayerChapterBox>();
        /// <summary>
        /// These integer lists are written unpacked, with one tag and varint per id. Nothing
        /// removes duplicates: ids 5, 5 and 7 on the wire decode to a three-item list.
        /// </summary>
        private readonly List<int> _firstPassRewardReceivedFubenId = new List<int>();
        private readonly List<int> _threeStarsRewardReceivedFubenId = new List<int>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="fubens", DataFormat=DataFormat.Default)]
        public List<InstPlayerFuben> fubens
        {
            get
            {
                return this._fubens;
            }
        }

        [ProtoMember(2, Name="chapterBoxes", DataFormat=DataFormat.Default)]
        public List<InstPlayerChapterBox> chapterBoxes
        {
            get
            {
                return this._chapterBoxes;
            }
        }

        [ProtoMember(3, Name="firstPassRewardReceivedFubenId", DataFormat=DataFormat.TwosComplement)]
        public List<int> firstPassRewardReceivedFubenId
        {
            get
            {
                return this._firstPassRewardReceivedFubenId;
            }
        }

        [ProtoMember(4, Name="threeStarsRewardReceivedFubenId", DataFormat=DataFormat.TwosComplement)]
        public List<int> threeStarsRewardReceivedFubenId
        {
            get
            {
                return this._threeStarsRewardReceivedFubenId;
            }
        }
    }
}
