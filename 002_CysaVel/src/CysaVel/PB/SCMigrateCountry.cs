/*
 * Declares a protobuf-net contract carrying one integer, migrateResult, at tag 1, plus an
 * extension slot for undeclared fields.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 移民反馈
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCMigrateCountry")]
    public class SCMigrateCountry : IExtensible
    {
        #region Property migrateResult
        private int _migrateResult;
        /// <summary>
        /// Varint under key 0x08. A result of 0 is not written and reads back as 0, so it cannot be
        /// told from absence.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"migrateResult", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int migrateResult
        {
            get { return _migrateResult; }
            set { _migrateResult = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
