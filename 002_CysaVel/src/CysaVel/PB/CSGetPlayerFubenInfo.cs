/*
 * Protobuf-net message with no declared fields. It serializes to zero bytes unless unknown fields
 * were captured in its extension object.
 */
namespace CysaVel.PB
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="CSGetPlayerFubenInfo")]
    public class CSGetPlayerFubenInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
