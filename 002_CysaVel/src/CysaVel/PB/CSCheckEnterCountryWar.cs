/*
 * Declares two protobuf-net contracts paired by name. CSCheckEnterCountryWar has no fields and so
 * serializes to zero bytes. SCCheckEnterCountryWar carries a single integer, enterResult. Both
 * keep unknown incoming fields in an extension slot, so those fields survive a re-serialize.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 检查是否可以进入国战
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSCheckEnterCountryWar")]
    public class CSCheckEnterCountryWar : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 检查是否可以进入国战反馈
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCCheckEnterCountryWar")]
    public class SCCheckEnterCountryWar : IExtensible
    {
        #region Property enterResult
        private int _enterResult;
        /// <summary>
        /// Encoded as a varint under key byte 0x08, so 3 becomes 08 03. A value of 0 is the default
        /// and is not written, so a missing field reads as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"enterResult", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int enterResult
        {
            get { return _enterResult; }
            set { _enterResult = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
