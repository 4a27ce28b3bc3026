/*
 * Protobuf-net message that defines no fields. Only unknown data held in its extension object
 * would make its encoding non-empty.
 */
namespace CysaVel.PB
{
    using System;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="SCTredemption")]
    public class SCTredemption : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
