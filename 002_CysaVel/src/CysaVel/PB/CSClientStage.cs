/*
 * Protobuf-net message with one optional integer, stage, on wire field 1. Fields the reader does
 * not recognise go into the extension object, so a decoded message writes them back out when it is
 * serialized again.
 */
namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="CSClientStage")]
    public class CSClientStage : IExtensible
    {
        private int _stage;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is encoded as a varint. Because DefaultValue is 0 and IsRequired is false, a
        /// stage of 0 is left off the wire, and a missing field 1 reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="stage", DataFormat=DataFormat.TwosComplement)]
        public int stage
        {
            get
            {
                return this._stage;
            }
            set
            {
                this._stage = value;
            }
        }
    }
}
