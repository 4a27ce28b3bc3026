/*
 * Declares a protobuf-net contract holding a repeated SceneWarFlag list at tag 1, plus an
 * extension slot.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 战场战旗信息
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarFlagInfo")]
    public class SCWarFlagInfo : IExtensible
    {
        #region Property warFlags
        /// <summary>
        /// Each flag is a separate length-delimited entry under key 0x0A. The list instance is
        /// never replaced, only filled.
        /// </summary>
        private readonly List<SceneWarFlag> _warFlags = new List<SceneWarFlag>();
        [ProtoMember(1, Name=@"warFlags", DataFormat = DataFormat.Default)]
        public List<SceneWarFlag> warFlags
        {
            get { return _warFlags; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
