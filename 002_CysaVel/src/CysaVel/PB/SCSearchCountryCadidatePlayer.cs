/*
 * Declares a protobuf-net contract carrying one nested KingCadidateInfo, cadidate, at tag 1, with
 * an extension slot for undeclared fields.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 查询候选人反馈
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCSearchCountryCadidatePlayer")]
    public class SCSearchCountryCadidatePlayer : IExtensible
    {
        #region Property cadidate
        private KingCadidateInfo _cadidate = default(KingCadidateInfo);
        /// <summary>
        /// Written as a length-delimited block under key 0x0A only when set. Otherwise it reads
        /// back at its type's default, so check it before use.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"cadidate", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public KingCadidateInfo cadidate
        {
            get { return _cadidate; }
            set { _cadidate = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
