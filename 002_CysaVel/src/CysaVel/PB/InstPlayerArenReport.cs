/*
 * Records one arena fight between two players as a protobuf-net message. It holds the report id,
 * both player ids, an FRId, the attack time and each side's rank before and after. It also holds
 * three state strings, a random seed, a version string and both sides' fight power. Every member
 * is optional: numbers default to 0 and strings to empty, and a member equal to its default is not
 * written. The class only stores these values and passes unknown wire fields through its extension
 * object.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"InstPlayerArenReport")]
    public class InstPlayerArenReport : IExtensible
    {
        public InstPlayerArenReport() {}


        /// <summary>
        /// Ids are 64-bit and sent as varints, so small positive ids stay short: 1000 takes two
        /// bytes after the tag, while any negative value takes ten.
        /// </summary>
        private long _PARId;

        private long _attackPId;

        private long _attackedPId;

        private long _FRId;

        /// <summary>
        /// Stored as a raw long; this class applies no unit or conversion to it.
        /// </summary>
        private long _attackTime;

        /// <summary>
        /// A rank of 0 equals the DefaultValue, so it is not written and reads back the same as an
        /// absent rank. The four rank fields are independent, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        private int _attackBeforeRank;

        private int _attackAfterRank;

        private int _attackedBeforeRank;

        private int _attackedAfterRank;

        /// <summary>
        /// The strings start as string.Empty and declare DefaultValue(""), so an empty string is
        /// not written and a missing field reads back as empty rather than null.
        /// </summary>
        private string _attackState = string.Empty;

        private string _lookState = string.Empty;

        private string _attackedLookState = string.Empty;

        /// <summary>
        /// The seed is carried as-is; a negative value costs ten varint bytes.
        /// </summary>
        private long _randomSeed;

        /// <summary>
        /// Stored as free text; this class neither parses nor compares it.
        /// </summary>
        private string _attackVersion = string.Empty;

        /// <summary>
        /// Fight power is an int varint; a value such as 50000 takes three bytes after the tag.
        /// </summary>
        private int _attackFightPower;

        private int _attackedFightPower;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PARId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long PARId
        {
            get { return _PARId; }
            set { _PARId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attackPId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long attackPId
        {
            get { return _attackPId; }
            set { _attackPId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attackedPId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long attackedPId
        {
            get { return _attackedPId; }
            set { _attackedPId = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"FRId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long FRId
        {
            get { return _FRId; }
            set { _FRId = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"attackTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long attackTime
        {
            get { return _attackTime; }
            set { _attackTime = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"attackBeforeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackBeforeRank
        {
            get { return _attackBeforeRank; }
            set { _attackBeforeRank = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"attackAfterRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackAfterRank
        {
            get { return _attackAfterRank; }
            set { _attackAfterRank = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"attackedBeforeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackedBeforeRank
        {
            get { return _attackedBeforeRank; }
            set { _attackedBeforeRank = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"attackedAfterRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackedAfterRank
        {
            get { return _attackedAfterRank; }
            set { _attackedAfterRank = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"attackState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string attackState
        {
            get { return _attackState; }
            set { _attackState = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"lookState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lookState
        {
            get { return _lookState; }
            set { _lookState = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"attackedLookState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string attackedLookState
        {
            get { return _attackedLookState; }
            set { _attackedLookState = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long randomSeed
        {
            get { return _randomSeed; }
            set { _randomSeed = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"attackVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string attackVersion
        {
            get { return _attackVersion; }
            set { _attackVersion = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"attackFightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackFightPower
        {
            get { return _attackFightPower; }
            set { _attackFightPower = value; }
        }

        /// <summary>
        /// Field 16 is the first member here whose tag needs two bytes: (16 &lt;&lt; 3) | 0 = 128
        /// encodes as 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"attackedFightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackedFightPower
        {
            get { return _attackedFightPower; }
            set { _attackedFightPower = value; }
        }

        /// <summary>
        /// Fully qualified form of the same explicit IExtensible member; it creates the
        /// unknown-field holder only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
