/*
 * Defines a protobuf-net message that pairs a DragTreasureCDType value with an int count of
 * seconds, as fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureStartCD")]
    [Serializable]
    public class SCDragonTreasureStartCD : global::ProtoBuf.IExtensible
    {
        private DragTreasureCDType _type;
        private int _seconds;
        
        /// <summary>
        /// A type equal to REFRESH_BOX matches the declared default and is not written. Other enum
        /// values are sent as varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(DragTreasureCDType.REFRESH_BOX)]
        public DragTreasureCDType type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        /// <summary>
        /// A value of 0 seconds is skipped. A negative value is still sent and, as a
        /// two's-complement varint, takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seconds
        {
            get { return _seconds; }
            set { _seconds = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
