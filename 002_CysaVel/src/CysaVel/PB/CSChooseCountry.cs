/*
 * Carries one optional int at field number 1 through protobuf-net, along with an extension store
 * for any undeclared fields that arrive.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChooseCountry")]
    public class CSChooseCountry : global::ProtoBuf.IExtensible
    {
        public CSChooseCountry() { }
        private int _country;
        /// <summary>
        /// TwosComplement writes the int as a standard varint, so a negative value takes ten bytes.
        /// Zero matches the default and is left out of the message entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int country
        {
            get { return _country; }
            set { _country = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
