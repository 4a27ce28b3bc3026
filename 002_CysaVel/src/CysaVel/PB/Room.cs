/*
 * Protobuf-net message for a room: roomId, roomType, mapId, serviceId and a repeated list of Role
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"Room")]
    [global::System.Serializable]
    public class Room : global::ProtoBuf.IExtensible
    {
        public Room() {}

        private int _roomId = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        private int _roomType = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roomType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int roomType
        {
            get { return _roomType; }
            set { _roomType = value; }
        }

        private int _mapId = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        /// <summary>
        /// The list is read-only and never null. The deserializer appends each roles entry into
        /// this instance, so callers add to it rather than replace it, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<Role> _roles = new List<Role>();

        /// <summary>
        /// Repeated field 4 is unpacked. Each Role is written as its own length-delimited entry
        /// with tag byte (4&lt;&lt;3)|2 = 0x22.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Role> roles
        {
            get { return _roles; }
        }

        /// <summary>
        /// The Name attribute only labels the field in schemas; the wire uses number 5. Renaming
        /// the property keeps compatibility, but renumbering breaks it.
        /// </summary>
        private string _serviceId = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"serviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string serviceId
        {
            get { return _serviceId; }
            set { _serviceId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
