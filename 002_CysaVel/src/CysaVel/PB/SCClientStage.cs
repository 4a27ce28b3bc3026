namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// Protobuf-net message carrying a single integer, hasMail, on field 1. Unknown wire fields are
    /// kept in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="SCClientStage")]
    public class SCClientStage : IExtensible
    {
        private int _hasMail;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is stored as an int, not a bool, and encoded as a varint. 0 is left off the
        /// wire, so an empty message decodes to hasMail 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="hasMail", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hasMail
        {
            get
            {
                return this._hasMail;
            }
            set
            {
                this._hasMail = value;
            }
        }
    }
}
