/*
 * A protobuf-net contract carrying two pairs of current and previous int32 values,
 * curVipLevel/preVipLevel on tags 1 and 2 and curRechargeRuby/preRechargeRuby on tags 3 and 4,
 * plus two strings, month1Status and month2Status, on tags 5 and 6. Zero ints and empty strings
 * equal their DefaultValue and are not written, so a reader sees 0 or an empty string for them
 * whether they were sent or not.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCVipChangeMessage")]
    public partial class SCVipChangeMessage : global::ProtoBuf.IExtensible
    {
        public SCVipChangeMessage() {}
        
        private int _curVipLevel;
        /// <summary>
        /// Sent together with preVipLevel so the change can be read from one message; with
        /// curVipLevel 3 and preVipLevel 2 the difference is 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curVipLevel
        {
            get { return _curVipLevel; }
            set { _curVipLevel = value; }
        }
        private int _preVipLevel;
        /// <summary>
        /// A preVipLevel of 0 is left off the wire like any other zero here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"preVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int preVipLevel
        {
            get { return _preVipLevel; }
            set { _preVipLevel = value; }
        }
        private int _curRechargeRuby;
        /// <summary>
        /// Paired with preRechargeRuby on tag 4; as an int32 each value tops out at 2,147,483,647.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curRechargeRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curRechargeRuby
        {
            get { return _curRechargeRuby; }
            set { _curRechargeRuby = value; }
        }
        private int _preRechargeRuby;
        /// <summary>
        /// Omitted when 0, so with curRechargeRuby 50 and nothing sent on tag 4, the reader
        /// computes 50 minus 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"preRechargeRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int preRechargeRuby
        {
            get { return _preRechargeRuby; }
            set { _preRechargeRuby = value; }
        }
        private string _month1Status = string.Empty;
        /// <summary>
        /// The status is carried as text, not a number; this class only fixes string.Empty as the
        /// unsent value and leaves its format to whoever fills it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"month1Status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string month1Status
        {
            get { return _month1Status; }
            set { _month1Status = value; }
        }
        private string _month2Status = string.Empty;
        /// <summary>
        /// Same empty-string default as month1Status; a null assigned here is not written and reads
        /// back on the other side as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"month2Status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string month2Status
        {
            get { return _month2Status; }
            set { _month2Status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
