namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// Protobuf-net message of three integers, firstType, type and tredemptionType, on fields 1, 2
    /// and 3. Each is a varint that is left off the wire when it equals its DefaultValue of 0, so a
    /// receiver cannot tell an explicit 0 from an absent field.
    /// </summary>
    [Serializable, ProtoContract(Name="CSTredemption")]
    public class CSTredemption : IExtensible
    {
        private int _firstType;
        private int _type;
        private int _tredemptionType;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Example: firstType 1, type 0 and tredemptionType 3 write only fields 1 and 3. On
        /// decoding, type comes back as 0 from the field initializer.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="firstType", DataFormat=DataFormat.TwosComplement)]
        public int firstType
        {
            get
            {
                return this._firstType;
            }
            set
            {
                this._firstType = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(3, IsRequired=false, Name="tredemptionType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int tredemptionType
        {
            get
            {
                return this._tredemptionType;
            }
            set
            {
                this._tredemptionType = value;
            }
        }
    }
}
