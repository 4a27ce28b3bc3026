/*
 * Declares the pre-game request and reply. CSPreBeginGame carries the same four inputs as the
 * server-list request, namely account, version, device and platform id, but numbers them
 * differently, with accountInfo at tag 1 and platformId at tag 4. SCPreBeginGame returns a
 * repeated list of PreEnterPlayerInfo entries.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{

    /// <summary>
    /// Every field is optional. The three nested ones stay null unless set, and only non-null
    /// values and a non-empty platform id reach the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSPreBeginGame")]
    public class CSPreBeginGame : global::ProtoBuf.IExtensible
    {
        public CSPreBeginGame() { }

        // accountInfo = 1
        // gameVersion = 2
        // deviceInfo = 3
        // platformId = 4

        private AccountInfo _accountInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }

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

        /// <summary>
        /// This is tag 4 here but tag 1 in CSGetServerInfos. The two request types cannot be
        /// decoded as each other, even though their fields share names and types.
        /// </summary>
        private string _platformId = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCPreBeginGame")]
    public class SCPreBeginGame : global::ProtoBuf.IExtensible
    {
        public SCPreBeginGame() { }

        // players = 1
        private readonly global::System.Collections.Generic.List<PreEnterPlayerInfo> _players = new global::System.Collections.Generic.List<PreEnterPlayerInfo>();

        /// <summary>
        /// Created with the object and never replaced. Decoding appends each tag-1 entry in the
        /// order received, so an empty reply leaves the list empty rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PreEnterPlayerInfo> players
            => _players;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
