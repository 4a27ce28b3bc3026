/*
 * A protobuf-net contract carrying a repeated list of HeroFightPowerValue entries on tag 1, with
 * unrecognised fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHeroFightPowerChangeMessage")]
    public partial class SCHeroFightPowerChangeMessage : global::ProtoBuf.IExtensible
    {
        public SCHeroFightPowerChangeMessage() { }

        private readonly List<HeroFightPowerValue> _heroFightPowerValues = new List<HeroFightPowerValue>();
        /// <summary>
        /// Created with the object and get-only, so it is never null; protobuf-net appends decoded
        /// entries to it, and reusing an instance for a second read keeps the first read's entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"heroFightPowerValues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroFightPowerValue> heroFightPowerValues
        {
            get { return _heroFightPowerValues; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
