/*
 * Protobuf-net contracts for entries that list players and a winner uid. KuafuAgainstGroupInfo
 * carries a repeated PlayerSimpleInfo list, a round index, the winner uid and a group id.
 * KuafuAgainstRecordInfo carries the same player list and winner uid with a record id instead.
 * Both classes use tag 1 for the player list, but winnerUid sits at tag 3 in the group and tag 2
 * in the record. Reading a group payload as a record would therefore put roundIndex into
 * winnerUid.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"KuafuAgainstGroupInfo")]
  [global::System.Serializable]
  public class KuafuAgainstGroupInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is filled by appending during deserialization. Player order from the payload is
    /// kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> _playerInfo = new global::System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> playerInfo
    {
      get { return _playerInfo; }
    }

    private int _roundIndex = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roundIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roundIndex
    {
      get { return _roundIndex; }
      set { _roundIndex = value; }
    }

    /// <summary>
    /// The long is varint-encoded at tag 3. A uid of 0 is dropped on write, so a zero winner and an
    /// unset winner look the same to the reader.
    /// </summary>
    private long _winnerUid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"winnerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long winnerUid
    {
      get { return _winnerUid; }
      set { _winnerUid = value; }
    }

    /// <summary>
    /// A groupId of 0 is omitted on write and restored as 0 when tag 4 is missing.
    /// </summary>
    private int _groupId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  [global::ProtoBuf.ProtoContract(Name=@"KuafuAgainstRecordInfo")]
  [global::System.Serializable]
  public class KuafuAgainstRecordInfo : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> _playerInfo = new global::System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.PlayerSimpleInfo> playerInfo
    {
      get { return _playerInfo; }
    }

    /// <summary>
    /// This is tag 2 here, not tag 3 as in KuafuAgainstGroupInfo, so the two messages are not
    /// wire-compatible for this field.
    /// </summary>
    private long _winnerUid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"winnerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long winnerUid
    {
      get { return _winnerUid; }
      set { _winnerUid = value; }
    }

    /// <summary>
    /// A recordId of 0 is not serialized; a missing tag 3 yields 0 from the initializer.
    /// </summary>
    private int _recordId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"recordId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recordId
    {
      get { return _recordId; }
      set { _recordId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
