/*
 * Protobuf-net message that wraps one nested DeviceInfo message as field 1. Unknown wire fields
 * are kept in an extension object that is created only when first needed.
 */
namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="CSEveryTimeConfigInfo")]
    public class CSEveryTimeConfigInfo : IExtensible
    {
        private DeviceInfo _deviceInfo;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is written as a length-prefixed nested message. A null deviceInfo is skipped
        /// on write, and input without field 1 leaves the property null, so readers must check for
        /// null.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="deviceInfo", DataFormat=DataFormat.Default)]
        public DeviceInfo deviceInfo
        {
            get
            {
                return this._deviceInfo;
            }
            set
            {
                this._deviceInfo = value;
            }
        }
    }
}
