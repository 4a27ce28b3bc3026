/*
 * Protobuf-net message whose only content is a repeated list of HeroFightPowerValue sub-messages
 * on field 1.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="HeroFightPowerChangeMessage")]
    public class HeroFightPowerChangeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The list is created once and exposed only through a getter, so decoding adds items to
        /// it. Merging into an existing instance appends to what is already there, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<HeroFightPowerValue> _heroFightPowerValues = new List<HeroFightPowerValue>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="heroFightPowerValues", DataFormat=DataFormat.Default)]
        public List<HeroFightPowerValue> heroFightPowerValues
        {
            get
            {
                return this._heroFightPowerValues;
            }
        }
    }
}
