/*
 * Carries an optional nested MyCountryState at field number 1 through protobuf-net, with an
 * extension store for other fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChooseCountry")]
    public class SCChooseCountry : global::ProtoBuf.IExtensible
    {
        public SCChooseCountry() {}
        /// <summary>
        /// A null reference means nothing is written for field 1, and decoding input that lacks the
        /// field leaves it null. Callers need a null check before reading its members.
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
