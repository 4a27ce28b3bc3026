/*
 * Declares a protobuf-net contract of four optional integer counters at tags 1 to 4, plus an
 * extension slot for fields it does not declare. Each counter is encoded as a plain varint and
 * omitted when 0.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 战场个人战况
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarPlayerSituation")]
    public class SCWarPlayerSituation : IExtensible
    {
        #region Property countryKillNum
        private int _countryKillNum;
        /// <summary>
        /// Key 0x08. For example, 300 encodes as 08 AC 02, because values above 127 spill into a
        /// second varint byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"countryKillNum", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int countryKillNum
        {
            get { return _countryKillNum; }
            set { _countryKillNum = value; }
        }
        #endregion
        #region Property selfKillNum
        private int _selfKillNum;
        /// <summary>
        /// Key 0x10. selfKillNum is sent separately from countryKillNum, and nothing here ties the
        /// two together.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"selfKillNum", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int selfKillNum
        {
            get { return _selfKillNum; }
            set { _selfKillNum = value; }
        }
        #endregion
        #region Property selfBeKilledTimes
        private int _selfBeKilledTimes;
        [ProtoMember(3, IsRequired = false, Name=@"selfBeKilledTimes", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int selfBeKilledTimes
        {
            get { return _selfBeKilledTimes; }
            set { _selfBeKilledTimes = value; }
        }
        #endregion
        #region Property selfMaxContinuousNum
        private int _selfMaxContinuousNum;
        /// <summary>
        /// Key 0x20 (tag 4). A value of 0 is not written, exactly as if the field were never set.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"selfMaxContinuousNum", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int selfMaxContinuousNum
        {
            get { return _selfMaxContinuousNum; }
            set { _selfMaxContinuousNum = value; }
        }
        #endregion
        /// <summary>
        /// Unknown fields land here on read and are written back on serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
