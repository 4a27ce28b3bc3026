/*
 * A protobuf-net contract wrapping one optional StayOperate object on tag 1, plus an extension
 * store for fields it does not declare.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSceneStayOperate")]
    public partial class CSSceneStayOperate : global::ProtoBuf.IExtensible
    {
        public CSSceneStayOperate() {}
        
        private StayOperate _stay;
        /// <summary>
        /// The StayOperate is written as a length-prefixed sub-message; when stay is null nothing
        /// is written for tag 1, and the reading side also ends up with null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public StayOperate stay
        {
            get { return _stay; }
            set { _stay = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
