/*
 * Protobuf-net message carrying a nowPosX and nowPosZ float pair. Field numbers 1 and 2 identify
 * the values on the wire, so they must stay fixed.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"N_Vector2")]
    [global::System.Serializable]
    public class N_Vector2 : global::ProtoBuf.IExtensible
    {
        public N_Vector2() {}

        private float _nowPosX = default(float);

        /// <summary>
        /// FixedSize writes the float as a 4-byte fixed32. Because DefaultValue is 0, a value of 0
        /// is left out when serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nowPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float nowPosX
        {
            get { return _nowPosX; }
            set { _nowPosX = value; }
        }

        private float _nowPosZ = default(float);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nowPosZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float nowPosZ
        {
            get { return _nowPosZ; }
            set { _nowPosZ = value; }
        } 
        /// <summary>
        /// Holds fields this class does not know, so they survive a read and write.
        /// GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
   
}
