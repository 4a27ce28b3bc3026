/*
 * Protobuf-net message for an integer point with x, y and z as fields 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SPoint")]
    [global::System.Serializable]
    public class SPoint : global::ProtoBuf.IExtensible
    {
        public SPoint() {}

        private int _x = default(int);

        /// <summary>
        /// Worked encoding: field 1 as a varint has tag byte 0x08, so x = 300 encodes as 0x08 0xAC
        /// 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        } 
        private int _y = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _z = default(int);

        /// <summary>
        /// Zero coordinates are omitted on the wire, so a reader cannot tell an unset z from 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        } 
        /// <summary>
        /// Unknown fields are kept here and written back on the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
   
}
