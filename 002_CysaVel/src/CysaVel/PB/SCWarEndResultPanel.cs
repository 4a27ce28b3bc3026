/*
 * Declares a protobuf-net contract of six optional integers at tags 1 to 6, followed by a repeated
 * SelectedItem list, rewards, at tag 7. Every integer is a varint skipped on write when 0, so
 * zeros cost no bytes. The list has no setter and is filled in place.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using CysaVel;
namespace CysaVel.PB {    
    [Serializable, ProtoContract(Name=@"SCWarEndResultPanel")]
    public class SCWarEndResultPanel : IExtensible
    {
        #region Property killNum
        private int _killNum;
        /// <summary>
        /// A killNum of 12 encodes as 08 0C. A negative count would take ten bytes, because the
        /// format is plain varint, not zigzag.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"killNum", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }
        #endregion
        #region Property beKilledTimes
        private int _beKilledTimes;
        /// <summary>
        /// Key 0x10. Like the other counters, 0 and absent are indistinguishable on the receiving
        /// side.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"beKilledTimes", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int beKilledTimes
        {
            get { return _beKilledTimes; }
            set { _beKilledTimes = value; }
        }
        #endregion
        #region Property killJunGong
        private int _killJunGong;
        [ProtoMember(3, IsRequired = false, Name=@"killJunGong", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int killJunGong
        {
            get { return _killJunGong; }
            set { _killJunGong = value; }
        }
        #endregion
        #region Property performMark
        private int _performMark;
        /// <summary>
        /// performMark and markLevel are independent fields, and nothing in this class keeps them
        /// consistent with each other.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"performMark", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int performMark
        {
            get { return _performMark; }
            set { _performMark = value; }
        }
        #endregion
        #region Property markLevel
        private int _markLevel;
        [ProtoMember(5, IsRequired = false, Name=@"markLevel", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int markLevel
        {
            get { return _markLevel; }
            set { _markLevel = value; }
        }
        #endregion
        #region Property warResult
        private int _warResult;
        /// <summary>
        /// Key 0x30 (tag 6, varint). Its meaning rests on values agreed with the peer, and none are
        /// defined here.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name=@"warResult", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int warResult
        {
            get { return _warResult; }
            set { _warResult = value; }
        }
        #endregion
        #region Property rewards
        private readonly List<SelectedItem> _rewards = new List<SelectedItem>();
        /// <summary>
        /// Key 0x3A per item. An empty list writes no bytes, and on read items are appended to
        /// whatever the list already holds.
        /// </summary>
        [ProtoMember(7, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<SelectedItem> rewards
        {
            get { return _rewards; }
        }
        #endregion
        /// <summary>
        /// Created on demand by GetExtensionObject when createIfMissing is true; otherwise it stays
        /// null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
