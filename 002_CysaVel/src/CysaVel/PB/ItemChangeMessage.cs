/*
 * Protobuf-net message holding a repeated list of ItemChange sub-messages as field 1.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ItemChangeMessage")]
    public class ItemChangeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The list is getter-only and never null. Deserialization appends each decoded element in
        /// wire order, and an empty list produces no bytes.
        /// </summary>
        private readonly List<ItemChange> _itemChange = new List<ItemChange>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="itemChange", DataFormat=DataFormat.Default)]
        public List<ItemChange> itemChange
        {
            get
            {
                return this._itemChange;
            }
        }
    }
}
