/*
 * Defines a protobuf-net message with two optional scalar fields: an int at field number 1 and a
 * long at field number 2, both encoded as plain varints. Fields that the contract does not declare
 * are kept in the extension object, so they survive a read followed by a write.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSAppointOrDismissOfficials")]
    public class CSAppointOrDismissOfficials : global::ProtoBuf.IExtensible
    {
        public CSAppointOrDismissOfficials() { }
        private int _officialTitle;
        /// <summary>
        /// Only the number 1 identifies this value on the wire; the Name text is not encoded.
        /// Because IsRequired is false and the default is 0, a value of 0 is not written, and it
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"officialTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int officialTitle
        {
            get { return _officialTitle; }
            set { _officialTitle = value; }
        }
        private long _playerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing as true makes protobuf-net create the store on first use. It
        /// then holds unknown fields so that re-serializing sends them out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
