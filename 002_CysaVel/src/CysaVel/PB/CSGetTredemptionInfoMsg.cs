/*
 * Protobuf-net message with an empty field set. Its serialized form is zero bytes unless unknown
 * fields were kept in the extension object.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;

    [Serializable, ProtoContract(Name="CSGetTredemptionInfoMsg")]
    public class CSGetTredemptionInfoMsg : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
