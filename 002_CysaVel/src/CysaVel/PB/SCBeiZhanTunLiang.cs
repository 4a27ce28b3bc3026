/*
 * Declares a protobuf-net contract wrapping one nested BeiZhanTunLiangInfo message at tag 1, with
 * an extension slot for undeclared fields.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    [Serializable, ProtoContract(Name=@"SCBeiZhanTunLiang")]
    public class SCBeiZhanTunLiang : IExtensible
    {
        #region Property beiZhanTunLiangInfo
        /// <summary>
        /// Starts at its type's default and is written only when set, as a length-delimited block
        /// under key 0x0A.
        /// </summary>
        private BeiZhanTunLiangInfo _beiZhanTunLiangInfo = default(BeiZhanTunLiangInfo);
        [ProtoMember(1, IsRequired = false, Name=@"beiZhanTunLiangInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public BeiZhanTunLiangInfo beiZhanTunLiangInfo
        {
            get { return _beiZhanTunLiangInfo; }
            set { _beiZhanTunLiangInfo = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
