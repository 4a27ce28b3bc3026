/*
 * Declares a protobuf-net contract carrying one string, playerName, at tag 1, plus an extension
 * slot.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    [Serializable, ProtoContract(Name=@"CSSearchCountryCadidatePlayer")]
    public class CSSearchCountryCadidatePlayer : IExtensible
    {
        #region Property playerName
        /// <summary>
        /// Starts as the empty string, which is also the declared default. An unset or empty name
        /// is therefore not written, and it reads back as empty rather than null.
        /// </summary>
        private string _playerName = "";
        [ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
