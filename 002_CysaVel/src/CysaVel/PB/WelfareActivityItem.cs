/*
 * Protobuf-net message for one welfare entry: an index, title and content strings, received and
 * limit counts, a condition value and a list of SelectedItem rewards. Scalar fields are optional
 * and omitted at their defaults, and the list is always present. The class stores the counts but
 * does not compare them, so a received count above the limit is accepted as is.
 */
using System;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WelfareActivityItem")]
    public class WelfareActivityItem : global::ProtoBuf.IExtensible
    {
        private int _index;
        /// <summary>
        /// Both strings start empty, matching DefaultValue(""), so an absent tag 2 or 3 decodes as
        /// empty, not null.
        /// </summary>
        private string _strTitle = string.Empty;
        private string _strContent = string.Empty;
        /// <summary>
        /// The received and limit counts are plain ints, and the class offers no remaining count or
        /// check between them.
        /// </summary>
        private int _iHaveReceiveTimes;
        private int _iLimitTimes;
        /// <summary>
        /// condition is an int with no meaning attached in this class. 0 is the default and is not
        /// written.
        /// </summary>
        private int _condition;
        private readonly global::System.Collections.Generic.List<SelectedItem> _rewardList = new global::System.Collections.Generic.List<SelectedItem>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"strTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string strTitle
        {
            get { return _strTitle; }
            set { _strTitle = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"strContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string strContent
        {
            get { return _strContent; }
            set { _strContent = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iHaveReceiveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iHaveReceiveTimes
        {
            get { return _iHaveReceiveTimes; }
            set { _iHaveReceiveTimes = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iLimitTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iLimitTimes
        {
            get { return _iLimitTimes; }
            set { _iLimitTimes = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        /// <summary>
        /// Getter-only, so protobuf-net adds decoded SelectedItem entries to this list. A second
        /// decode into the same instance duplicates rewards.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SelectedItem> rewardList
        {
            get { return _rewardList; }
        }
        /// <summary>
        /// Unknown tags read for this item are kept here so a re-encode writes them back.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
