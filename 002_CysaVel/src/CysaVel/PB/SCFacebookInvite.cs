/*
 * A protobuf-net contract with two optional strings, facebookInviteUrl on tag 1 and
 * facebookInvitePicUrl on tag 2. Both start as string.Empty to match their DefaultValue, so unsent
 * fields read back as empty strings.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFacebookInvite")]
    public partial class SCFacebookInvite : global::ProtoBuf.IExtensible
    {
        public SCFacebookInvite() {}
        
        private string _facebookInviteUrl = string.Empty;
        /// <summary>
        /// An empty value equals DefaultValue and is left off the wire, and a missing field leaves
        /// the initial string.Empty in place, so readers get empty rather than null; a null
        /// assigned here is not written either.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"facebookInviteUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string facebookInviteUrl
        {
            get { return _facebookInviteUrl; }
            set { _facebookInviteUrl = value; }
        }
        private string _facebookInvitePicUrl = string.Empty;
        /// <summary>
        /// Same empty-string rule as facebookInviteUrl, on tag 2; the two fields are independent,
        /// so either may be empty while the other is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"facebookInvitePicUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string facebookInvitePicUrl
        {
            get { return _facebookInvitePicUrl; }
            set { _facebookInvitePicUrl = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
