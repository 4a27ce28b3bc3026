/*
 * Defines two protobuf-net message contracts. ErrorMessage carries one text field and four integer
 * fields, and QueueUpMessage carries three integer fields. Each public property is backed by a
 * private field and tagged with a ProtoMember number that fixes its place on the wire, so renaming
 * a property is harmless but changing a tag breaks exchange with peers. A tag missing from a
 * payload leaves its field at the initializer value. Both classes implement IExtensible, so tags
 * they do not declare are kept across a read and rewrite.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ErrorMessage")]
    public class ErrorMessage : global::ProtoBuf.IExtensible
    {
        public ErrorMessage() {}

        // msg = 1
        // code = 2
        // opcode = 3
        // msgType = 4
        // scOpcode = 5

        private string _msg = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _code = default(int);
        /// <summary>
        /// TwosComplement writes a plain varint. Zero is omitted because it equals the
        /// DefaultValue, small positives take one byte, and a negative value takes ten bytes
        /// because it is sign-extended to 64 bits. A code of 0 therefore cannot be told apart from
        /// a missing code.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        private int _opcode = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"opcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int opcode
        {
            get { return _opcode; }
            set { _opcode = value; }
        }

        private int _msgType = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int msgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }

        private int _scOpcode = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scOpcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int scOpcode
        {
            get { return _scOpcode; }
            set { _scOpcode = value; }
        }

        /// <summary>
        /// Holds tags this contract does not declare, so extra fields from a sender are written
        /// back out when the instance is serialized again. It stays null until the library requests
        /// it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Three optional int fields on tags 1 to 3. A fresh instance serializes to an empty payload
    /// because every field starts at its DefaultValue.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueueUpMessage")]
    public class QueueUpMessage : global::ProtoBuf.IExtensible
    {
        public QueueUpMessage() {}

        // nextQueryDeltaTime = 1
        // curQueuePlayerNum = 2
        // waitTime = 3

        private int _nextQueryDeltaTime = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextQueryDeltaTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nextQueryDeltaTime
        {
            get { return _nextQueryDeltaTime; }
            set { _nextQueryDeltaTime = value; }
        }

        private int _curQueuePlayerNum = default(int);
        /// <summary>
        /// For example, 300 is written as the one-byte key 0x10 (tag 2, varint wire type) followed
        /// by the two varint bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curQueuePlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curQueuePlayerNum
        {
            get { return _curQueuePlayerNum; }
            set { _curQueuePlayerNum = value; }
        }

        private int _waitTime = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"waitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int waitTime
        {
            get { return _waitTime; }
            set { _waitTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
