/*
 * A protobuf-net contract wrapping one optional SceneInfo object on tag 1, plus an extension store
 * for undeclared fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEnterScene")]
    public partial class SCEnterScene : global::ProtoBuf.IExtensible
    {
        public SCEnterScene() {}
        
        private SceneInfo _sceneInfo;
        /// <summary>
        /// SceneInfo is written as a nested length-prefixed message; a null sceneInfo is not sent
        /// and reads back as null on the other side, so callers need a null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneInfo sceneInfo
        {
            get { return _sceneInfo; }
            set { _sceneInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
