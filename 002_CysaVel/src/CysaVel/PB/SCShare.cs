/*
 * A protobuf-net contract of four optional strings on tags 1 to 4: shareTitle, shareUrl, shareText
 * and shareImageUrl. Each starts as string.Empty and carries DefaultValue(""), so empty fields are
 * left off the wire and read back empty rather than null.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShare")]
    public partial class SCShare : global::ProtoBuf.IExtensible
    {
        public SCShare() {}
        
        private string _shareTitle = string.Empty;
        /// <summary>
        /// Strings travel as length-prefixed UTF-8; assigning null also skips the field, but the
        /// getter then returns null on this side until a value is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shareTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shareTitle
        {
            get { return _shareTitle; }
            set { _shareTitle = value; }
        }
        private string _shareUrl = string.Empty;
        /// <summary>
        /// A reader gets string.Empty for a missing shareUrl, so one empty check covers both the
        /// unsent and the empty case.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shareUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shareUrl
        {
            get { return _shareUrl; }
            set { _shareUrl = value; }
        }
        private string _shareText = string.Empty;
        /// <summary>
        /// Same empty-string rule on tag 3; length is bounded only by the string itself.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shareText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shareText
        {
            get { return _shareText; }
            set { _shareText = value; }
        }
        private string _shareImageUrl = string.Empty;
        /// <summary>
        /// Tag 4, with the same default and skipping as the other three fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shareImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shareImageUrl
        {
            get { return _shareImageUrl; }
            set { _shareImageUrl = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
