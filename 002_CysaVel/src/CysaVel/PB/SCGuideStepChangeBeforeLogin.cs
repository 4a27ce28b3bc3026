/*
 * Protobuf-net message without any fields. It encodes to zero bytes unless extension data was
 * captured.
 */
namespace CysaVel.PB
{
    using System;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="SCGuideStepChangeBeforeLogin")]
    public class SCGuideStepChangeBeforeLogin : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
