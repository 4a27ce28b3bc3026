/*
 * Protobuf-net message pairing an integer rideCustumeId on field 1 with a repeated list of
 * InstRideCustumeInfo sub-messages on field 2.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="RideCustumeChangeMessage")]
    public class RideCustumeChangeMessage : IExtensible
    {
        private int _rideCustumeId;
        private IExtension extensionObject;
        /// <summary>
        /// The list is getter-only and starts empty. Decoding adds elements in wire order, and
        /// merging into an already populated instance appends rather than replaces.
        /// </summary>
        private readonly List<InstRideCustumeInfo> _custumeInfos = new List<InstRideCustumeInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is encoded as a varint. A value of 0 equals the DefaultValue and is omitted on
        /// write, so an absent field also reads as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="rideCustumeId", DataFormat=DataFormat.TwosComplement)]
        public int rideCustumeId
        {
            get
            {
                return this._rideCustumeId;
            }
            set
            {
                this._rideCustumeId = value;
            }
        }

        [ProtoMember(2, Name="custumeInfos", DataFormat=DataFormat.Default)]
        public List<InstRideCustumeInfo> custumeInfos
        {
            get
            {
                return this._custumeInfos;
            }
        }
    }
}
