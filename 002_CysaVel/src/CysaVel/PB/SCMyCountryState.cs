/*
 * Defines a protobuf-net message with a single optional nested MyCountryState at field number 1,
 * the same wire shape as SCChooseCountry.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMyCountryState")]
    public class SCMyCountryState : global::ProtoBuf.IExtensible
    {
        public SCMyCountryState() {}
        /// <summary>
        /// Starts as null and is only written when set. A decoded message without field 1 leaves it
        /// null, so consumers must test it before reading nested values.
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
