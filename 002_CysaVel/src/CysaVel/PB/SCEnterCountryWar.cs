/*
 * Declares a protobuf-net contract with a nested CountryWarSceneInfo at tag 1 and a bool,
 * isOpenCountryWarSkill, at tag 2, plus an extension slot.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 进入国战地图反馈
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCEnterCountryWar")]
    public class SCEnterCountryWar : IExtensible
    {
        #region Property sceneInfo
        /// <summary>
        /// Stays at its default until assigned. When the peer sends no scene block the property
        /// keeps that default, so check it before use.
        /// </summary>
        private CountryWarSceneInfo _sceneInfo = default(CountryWarSceneInfo);
        [ProtoMember(1, IsRequired = false, Name=@"sceneInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public CountryWarSceneInfo sceneInfo
        {
            get { return _sceneInfo; }
            set { _sceneInfo = value; }
        }
        #endregion
        #region Property isOpenCountryWarSkill
        private bool _isOpenCountryWarSkill;
        /// <summary>
        /// Only true is written, as key 0x10 followed by 01; false and absent read the same.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"isOpenCountryWarSkill", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool isOpenCountryWarSkill
        {
            get { return _isOpenCountryWarSkill; }
            set { _isOpenCountryWarSkill = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
