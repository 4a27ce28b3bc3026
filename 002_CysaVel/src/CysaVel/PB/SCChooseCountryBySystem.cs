/*
 * Defines a protobuf-net message whose only declared member is a nested MyCountryState at field
 * number 1. Unknown fields are kept for re-serialization.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChooseCountryBySystem")]
    public class SCChooseCountryBySystem : global::ProtoBuf.IExtensible
    {
        public SCChooseCountryBySystem() {}
        /// <summary>
        /// The default is null, so an unset state produces no bytes. On decode the field stays null
        /// unless field 1 appears; when it does, protobuf-net builds a MyCountryState from the
        /// length-delimited bytes.
        /// </summary>
        private MyCountryState _myCountryState = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"myCountryState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public MyCountryState myCountryState
        {
            get { return _myCountryState; }
            set { _myCountryState = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
