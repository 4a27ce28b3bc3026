/*
 * Protobuf-net message that declares no fields. Encoding it yields no bytes, and decoding stores
 * any incoming fields only as extension data.
 */
namespace CysaVel.PB
{
    using System;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="CSGetPlayerTaskInfo")]
    public class CSGetPlayerTaskInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
