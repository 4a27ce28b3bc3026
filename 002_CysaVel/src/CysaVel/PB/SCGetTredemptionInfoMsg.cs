/*
 * Protobuf-net message holding one repeated list of RedemptionInfo sub-messages on field 1.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="SCGetTredemptionInfoMsg")]
    public class SCGetTredemptionInfoMsg : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The list is getter-only and starts empty. Decoding adds elements in wire order, and
        /// merging another payload appends to it.
        /// </summary>
        private readonly List<RedemptionInfo> _redemptionInfo = new List<RedemptionInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="redemptionInfo", DataFormat=DataFormat.Default)]
        public List<RedemptionInfo> redemptionInfo
        {
            get
            {
                return this._redemptionInfo;
            }
        }
    }
}
