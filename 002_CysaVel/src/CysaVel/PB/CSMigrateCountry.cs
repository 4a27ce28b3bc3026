/*
 * Declares a protobuf-net contract whose only data is the integer toCountry at tag 1, alongside
 * the usual extension slot for fields it does not declare.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 移民
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSMigrateCountry")]
    public class CSMigrateCountry : IExtensible
    {
        #region Property toCountry
        private int _toCountry;
        /// <summary>
        /// Written as varint key 0x08 followed by the value; 0 is skipped as the default.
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
