/*
 * Protobuf-net message for a position, posX, posY and posZ, plus an eulerY value, all as 32-bit
 * floats.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"ScenePosition")]
    [global::System.Serializable]
    public class ScenePosition : global::ProtoBuf.IExtensible
    {
        public ScenePosition() {}

        /// <summary>
        /// Field numbers do not follow axis order: posX is 1, posZ 2, eulerY 3 and posY 4. Code
        /// that maps these to vectors must go by name.
        /// </summary>
        private float _posX = default(float);

        /// <summary>
        /// Each non-zero float costs 5 bytes. For posX that is tag byte (1&lt;&lt;3)|5 = 0x0D
        /// followed by 4 data bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }

        private float _posZ = default(float);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"posZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float posZ
        {
            get { return _posZ; }
            set { _posZ = value; }
        }

        private float _eulerY = default(float);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"eulerY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float eulerY
        {
            get { return _eulerY; }
            set { _eulerY = value; }
        }

        /// <summary>
        /// A posY of exactly 0 is omitted and reads back as 0, the same as unset.
        /// </summary>
        private float _posY = default(float);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        /// <summary>
        /// Holds fields not declared here so a read and write keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
