/*
 * Protobuf-net message combining an integer totalCost on field 1 with a repeated list of
 * SelectedItem sub-messages on field 2.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="SCTredemptionTotal")]
    public class SCTredemptionTotal : IExtensible
    {
        private int _totalCost;
        private IExtension extensionObject;
        /// <summary>
        /// The list is exposed read-only and filled in place while decoding. An empty list
        /// contributes no bytes, and a merge appends to the items already present.
        /// </summary>
        private readonly List<SelectedItem> _selectedItem = new List<SelectedItem>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is encoded as a varint and skipped when it is 0, so an absent field and an
        /// explicit zero both read back as 0. A negative value takes ten bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="totalCost", DataFormat=DataFormat.TwosComplement)]
        public int totalCost
        {
            get
            {
                return this._totalCost;
            }
            set
            {
                this._totalCost = value;
            }
        }

        [ProtoMember(2, Name="selectedItem", DataFormat=DataFormat.Default)]
        public List<SelectedItem> selectedItem
        {
            get
            {
                return this._selectedItem;
            }
        }
    }
}
