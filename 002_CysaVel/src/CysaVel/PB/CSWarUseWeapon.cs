/*
 * Declares CSWarUseWeapon, carrying two longs, useTime and weaponGuid, and SCWarUseWeapon,
 * carrying one integer, useResult. Both are protobuf-net contracts with an extension slot for
 * undeclared fields.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 放置器械请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSWarUseWeapon")]
    public class CSWarUseWeapon : IExtensible
    {
        #region Property useTime
        private long _useTime;
        /// <summary>
        /// Encoded as a plain varint under key 0x08. An unset 0 is omitted, so a receiver cannot
        /// tell it from a time that was never sent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"useTime", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long useTime
        {
            get { return _useTime; }
            set { _useTime = value; }
        }
        #endregion
        #region Property weaponGuid
        private long _weaponGuid;
        /// <summary>
        /// Key 0x10 (tag 2, varint). A large positive id such as 2^40 takes six bytes, and a
        /// negative one takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"weaponGuid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long weaponGuid
        {
            get { return _weaponGuid; }
            set { _weaponGuid = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 放置器械请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarUseWeapon")]
    public class SCWarUseWeapon : IExtensible
    {
        #region Property useResult
        private int _useResult;
        /// <summary>
        /// Reply value at tag 1; 0 is both the default and what a missing field reads as.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"useResult", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int useResult
        {
            get { return _useResult; }
            set { _useResult = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
