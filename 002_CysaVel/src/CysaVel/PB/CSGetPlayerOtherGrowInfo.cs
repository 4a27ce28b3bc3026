/*
 * Protobuf-net message with no members of its own. An instance encodes to an empty payload apart
 * from any extension data it carries.
 */
namespace CysaVel.PB
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="CSGetPlayerOtherGrowInfo")]
    public class CSGetPlayerOtherGrowInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
