/*
 * Describes the server-list request and reply. CSGetServerInfos sends a platform id plus three
 * nested messages, and any of those may be null, in which case it is left off the wire.
 * SCGetServerInfos answers with two repeated lists. Both lists are created with the object and
 * exposed without setters, so callers fill them with Add rather than assigning new lists.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetServerInfos")]
    public class CSGetServerInfos : global::ProtoBuf.IExtensible
    {
        public CSGetServerInfos() { }

        // platformId = 1
        // gameVersion = 2
        // deviceInfo = 3
        // accountInfo = 4

        private string _platformId = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        /// <summary>
        /// Null on a fresh instance and after reading a payload without tag 2. Assigning an
        /// instance stores that reference, so later changes to the object are seen by this message
        /// too.
        /// </summary>
        private GameVersion _gameVersion = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameVersion gameVersion
        {
            get { return _gameVersion; }
            set { _gameVersion = value; }
        }

        private DeviceInfo _deviceInfo = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DeviceInfo deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }

        private AccountInfo _accountInfo = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetServerInfos")]
    public class SCGetServerInfos : global::ProtoBuf.IExtensible
    {
        public SCGetServerInfos() { }

        // serverInfos = 1
        private readonly global::System.Collections.Generic.List<ServerInfo> _serverInfos = new global::System.Collections.Generic.List<ServerInfo>();

        /// <summary>
        /// Each ServerInfo is written as its own tag-1 entry, and an empty list writes nothing.
        /// Because protobuf-net adds decoded items to the existing list, merging a payload into an
        /// instance already in use appends entries rather than replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"serverInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ServerInfo> serverInfos
            => _serverInfos;

        // lastestLoginServers = 2
        private readonly global::System.Collections.Generic.List<LatestServerInfo> _lastestLoginServers = new global::System.Collections.Generic.List<LatestServerInfo>();

        /// <summary>
        /// Separate from serverInfos, under tag 2. The two lists are filled independently, and
        /// nothing in this class links an entry in one to an entry in the other or requires them to
        /// have the same count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"lastestLoginServers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LatestServerInfo> lastestLoginServers
            => _lastestLoginServers;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
