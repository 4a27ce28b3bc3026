/*
 * Holds one optional nested MyCountryState message at field number 1. SCChooseCountry,
 * SCChooseCountryBySystem and SCMyCountryState share this shape, so the same reading code fits all
 * four.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCAppointOrDismissOfficials")]
    public class SCAppointOrDismissOfficials : global::ProtoBuf.IExtensible
    {
        public SCAppointOrDismissOfficials() {}
        /// <summary>
        /// This is null until it is set or decoded. If field 1 is absent from the input it stays
        /// null, so readers must check it before use. When present it is written as a
        /// length-delimited submessage.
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
