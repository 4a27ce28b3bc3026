/*
 * Protobuf-net message wrapping one optional nested InstPlayerPower message, powerChange, on field
 * 1. Unknown fields survive in the extension object.
 */
namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="PowerChangeMessage")]
    public class PowerChangeMessage : IExtensible
    {
        private InstPlayerPower _powerChange;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The nested message is length-prefixed. A null value is not written, and input without
        /// field 1 decodes with powerChange left null, so readers must check for null.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="powerChange", DataFormat=DataFormat.Default)]
        public InstPlayerPower powerChange
        {
            get
            {
                return this._powerChange;
            }
            set
            {
                this._powerChange = value;
            }
        }
    }
}
