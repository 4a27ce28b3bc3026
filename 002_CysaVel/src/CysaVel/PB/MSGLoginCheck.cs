/*
 * Declares the login-check pair: CSLoginCheck sends a single username string, and SCLoginCheck
 * returns one nested AccountInfo. Neither class validates, trims or transforms what it carries.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLoginCheck")]
    public class CSLoginCheck : global::ProtoBuf.IExtensible
    {
        public CSLoginCheck() { }

        // username = 1

        private string _username = string.Empty;

        /// <summary>
        /// Written as length-prefixed UTF-8. An empty username writes nothing and decodes back as
        /// string.Empty, so an empty name and a missing name look the same to the receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLoginCheck")]
    public class SCLoginCheck : global::ProtoBuf.IExtensible
    {
        public SCLoginCheck() { }

        // accountInfo = 1

        private AccountInfo _accountInfo = null;

        /// <summary>
        /// Null when the reply has no tag 1. A reader must therefore handle a missing account
        /// before dereferencing it, because this class does not substitute an empty AccountInfo.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
