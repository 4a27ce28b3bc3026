/*
 * Protobuf-net message carrying a single integer, type, as field 1. Unknown fields are kept in the
 * extension object.
 */
namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="CSTredemptionTotal")]
    public class CSTredemptionTotal : IExtensible
    {
        private int _type;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is a varint and is omitted when it is 0. A negative value costs ten bytes on
        /// the wire.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }
}
