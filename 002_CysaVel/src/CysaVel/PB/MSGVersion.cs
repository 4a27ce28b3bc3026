/*
 * Declares the version-check request and reply. CSCheckVersion sends a platform id, a game
 * version, device info and an int resource step. SCCheckVersion answers with a game version, two
 * int method fields each paired with an update URL string, a notice path and a 64-bit server time.
 * The reply's tags run from 1 to 5 and then jump to 10 and 11, leaving 6 to 9 unassigned here. The
 * classes only carry data; what each method value means and whether a URL is used is decided by
 * the code that reads them.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCheckVersion")]
    public class CSCheckVersion : global::ProtoBuf.IExtensible
    {
        public CSCheckVersion() { }

        // platformId = 1
        // gameVersion = 2
        // deviceInfo = 3
        // resourceStep = 4

        private string _platformId = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        private GameVersion _gameVersion = null;

        /// <summary>
        /// Nested and optional. It is null on a fresh instance and stays null when tag 2 is absent
        /// from the payload.
        /// </summary>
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

        private int _resourceStep = default(int);

        /// <summary>
        /// Zero is the unset value and is not written, so a step of 0 and a missing step read the
        /// same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"resourceStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resourceStep
        {
            get { return _resourceStep; }
            set { _resourceStep = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Seven optional fields, all at their defaults on construction, so a reply that is never
    /// filled in serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCheckVersion")]
    public class SCCheckVersion : global::ProtoBuf.IExtensible
    {
        public SCCheckVersion() { }

        // gameVersion = 1
        // programMethod = 2
        // programUpdateUrl = 3
        // resourceMethod = 4
        // resourceUpdateUrl = 5
        // platformNoticUrlPath = 10
        // serverTime = 11

        private GameVersion _gameVersion = null;

        /// <summary>
        /// Uses the same GameVersion type as the request. The reply's value is separate from what
        /// the client sent unless the server assigns that same instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gameVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameVersion gameVersion
        {
            get { return _gameVersion; }
            set { _gameVersion = value; }
        }

        private int _programMethod = default(int);

        /// <summary>
        /// programMethod and resourceMethod are plain ints with no enum attached, so any value,
        /// including a negative one, round-trips unchanged. A negative value costs ten bytes on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"programMethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int programMethod
        {
            get { return _programMethod; }
            set { _programMethod = value; }
        }

        private string _programUpdateUrl = string.Empty;

        /// <summary>
        /// An empty string is the default and is omitted. A reply with no program URL therefore
        /// decodes to string.Empty rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"programUpdateUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string programUpdateUrl
        {
            get { return _programUpdateUrl; }
            set { _programUpdateUrl = value; }
        }

        private int _resourceMethod = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"resourceMethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resourceMethod
        {
            get { return _resourceMethod; }
            set { _resourceMethod = value; }
        }

        private string _resourceUpdateUrl = string.Empty;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"resourceUpdateUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string resourceUpdateUrl
        {
            get { return _resourceUpdateUrl; }
            set { _resourceUpdateUrl = value; }
        }

        private string _platformNoticUrlPath = string.Empty;

        /// <summary>
        /// Tag 10 follows tag 5. If a sender uses tags 6 to 9, those values are not mapped to any
        /// property and end up in extensionObject.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"platformNoticUrlPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformNoticUrlPath
        {
            get { return _platformNoticUrlPath; }
            set { _platformNoticUrlPath = value; }
        }

        private long _serverTime = default(long);

        /// <summary>
        /// A long like the heartbeat times. Zero is omitted, so a reply that never sets this field
        /// arrives with serverTime 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
