/*
 * Declares the gateway-info request and reply. CSGetGatewayInfo has no fields and serializes to
 * zero bytes, so the request is conveyed by the message type alone. SCGetGatewayInfo returns a
 * nested RetGatewayInfo under tag 1 and an int scene type under tag 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetGatewayInfo")]
    public class CSGetGatewayInfo : global::ProtoBuf.IExtensible
    {
        public CSGetGatewayInfo() { }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetGatewayInfo")]
    public class SCGetGatewayInfo : global::ProtoBuf.IExtensible
    {
        public SCGetGatewayInfo() { }

        // retGatewayInfo = 1
        // targetSceneType = 2

        private RetGatewayInfo _retGatewayInfo = null;

        /// <summary>
        /// A nested message field that starts null and stays null when tag 1 is absent, so readers
        /// must check it before use. When set, it is written as a length-prefixed submessage, and
        /// assigning it stores the reference rather than a copy.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retGatewayInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RetGatewayInfo retGatewayInfo
        {
            get { return _retGatewayInfo; }
            set { _retGatewayInfo = value; }
        }

        private int _targetSceneType = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetSceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int targetSceneType
        {
            get { return _targetSceneType; }
            set { _targetSceneType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
