/*
 * Defines the request and reply for a TCP login as protobuf-net contracts. CSLoginTcp sends a
 * session key string, a 64-bit player id and an int server id, and SCLoginTcp returns two int
 * result fields. Neither class validates anything, so the range or meaning of each value is left
 * to the code that builds and reads the messages. Unset fields are not written, and undeclared
 * tags are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLoginTcp")]
    public class CSLoginTcp : global::ProtoBuf.IExtensible
    {
        public CSLoginTcp() { }

        // sessionKey = 1
        // playerId = 2
        // serverId = 3

        private string _sessionKey = string.Empty;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sessionKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sessionKey
        {
            get { return _sessionKey; }
            set { _sessionKey = value; }
        }

        private long _playerId = default(long);

        /// <summary>
        /// Declared long, so ids beyond the int range survive the round trip. As a varint, a value
        /// of 2^40 needs 41 bits and therefore six bytes, while 0 is left off the wire entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private int _serverId = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLoginTcp")]
    public class SCLoginTcp : global::ProtoBuf.IExtensible
    {
        public SCLoginTcp() { }

        // errorCode = 1
        // loginRet = 2

        private int _errorCode = default(int);

        /// <summary>
        /// Both result fields default to zero and are omitted at zero. A reply built with only
        /// loginRet set therefore decodes on the other side with errorCode 0, the same as if
        /// errorCode had been set to 0 on purpose.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        private int _loginRet = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"loginRet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int loginRet
        {
            get { return _loginRet; }
            set { _loginRet = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
