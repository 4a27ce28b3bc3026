/*
 * Declares a protobuf-net contract holding a repeated ScenePlayerSmallInfo list at tag 1, plus an
 * extension slot for undeclared fields.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 战场小地图信息
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarSmallMapInfo")]
    public class SCWarSmallMapInfo : IExtensible
    {
        #region Property playerSmallInfos
        /// <summary>
        /// Unpacked repeated field with one length-delimited entry per element, so 100 entries
        /// means 100 keys. An empty list writes nothing.
        /// </summary>
        private readonly List<ScenePlayerSmallInfo> _playerSmallInfos = new List<ScenePlayerSmallInfo>();
        [ProtoMember(1, Name=@"playerSmallInfos", DataFormat = DataFormat.Default)]
        public List<ScenePlayerSmallInfo> playerSmallInfos
        {
            get { return _playerSmallInfos; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
