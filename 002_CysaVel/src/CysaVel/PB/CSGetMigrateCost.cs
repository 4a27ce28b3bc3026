/*
 * Declares a protobuf-net contract carrying one optional integer, toCountry, at tag 1, with an
 * extension slot for undeclared fields.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 获取移民相关数据请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSGetMigrateCost")]
    public class CSGetMigrateCost : IExtensible
    {
        #region Property toCountry
        private int _toCountry;
        /// <summary>
        /// A toCountry of 0 matches the default and is omitted, so the receiver sees it the same as
        /// an unset field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"toCountry", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int toCountry
        {
            get { return _toCountry; }
            set { _toCountry = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
