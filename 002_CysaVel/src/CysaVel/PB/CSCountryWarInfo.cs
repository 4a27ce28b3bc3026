/*
 * Declares three protobuf-net contracts. Two are empty, CSCountryWarInfo and
 * CSGetCountryWarDailyReward, and serialize to zero bytes. The third, SCCountryWarInfo, carries
 * seven fields at tags 1 to 7. Its scalar fields are optional and are left off the wire when equal
 * to their defaults, so a receiver cannot tell an explicit zero or false from an absent field. The
 * two list fields have no setter, and protobuf-net fills the existing list instance when reading.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 获取国战信息请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSCountryWarInfo")]
    public class CSCountryWarInfo : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 国战信息反馈
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCCountryWarInfo")]
    public class SCCountryWarInfo : IExtensible
    {
        #region Property battling
        private bool _battling;
        /// <summary>
        /// False is the declared default, so only true is written, as key 0x08 followed by 01.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"battling", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(false)]
        public bool battling
        {
            get { return _battling; }
            set { _battling = value; }
        }
        #endregion
        #region Property nextWarDay
        private int _nextWarDay;
        /// <summary>
        /// Plain varint rather than zigzag: a negative value takes ten bytes on the wire, while a
        /// small non-negative one takes as few as one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"nextWarDay", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int nextWarDay
        {
            get { return _nextWarDay; }
            set { _nextWarDay = value; }
        }
        #endregion
        #region Property nextWarCountry
        private int _nextWarCountry;
        [ProtoMember(3, IsRequired = false, Name=@"nextWarCountry", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int nextWarCountry
        {
            get { return _nextWarCountry; }
            set { _nextWarCountry = value; }
        }
        #endregion
        #region Property percentage
        private float _percentage;
        /// <summary>
        /// FixedSize makes the float a four-byte fixed32 under key byte 0x25 (tag 4, wire type 5),
        /// whatever its value. A value of 0 is not written.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"percentage", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float percentage
        {
            get { return _percentage; }
            set { _percentage = value; }
        }
        #endregion
        #region Property warLog
        /// <summary>
        /// 战报
        /// </summary>
        private readonly List<CountryWarLog> _warLog = new List<CountryWarLog>();
        /// <summary>
        /// Repeated, unpacked field: each CountryWarLog is written as its own length-delimited
        /// entry under key 0x2A. An empty list writes nothing.
        /// </summary>
        [ProtoMember(5, Name=@"warLog", DataFormat = DataFormat.Default)]
        public List<CountryWarLog> warLog
        {
            get { return _warLog; }
        }
        #endregion
        #region Property dailyRewardGot
        private bool _dailyRewardGot;
        [ProtoMember(6, IsRequired = false, Name=@"dailyRewardGot", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool dailyRewardGot
        {
            get { return _dailyRewardGot; }
            set { _dailyRewardGot = value; }
        }
        #endregion
        #region Property rewards
        private readonly List<SelectedItem> _rewards = new List<SelectedItem>();
        /// <summary>
        /// Same layout as warLog but under tag 7 (key 0x3A). Callers add items to the list, since
        /// the property cannot be replaced.
        /// </summary>
        [ProtoMember(7, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<SelectedItem> rewards
        {
            get { return _rewards; }
        }
        #endregion
        /// <summary>
        /// Holds fields read from the wire that no member here maps to. GetExtensionObject creates
        /// this store only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 领取国战每日奖励请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSGetCountryWarDailyReward")]
    public class CSGetCountryWarDailyReward : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
