/*
 * Carries a list of FubenDropInfo records, a seed string, two long seeds and a checkBattle flag in
 * a protobuf-net message. Each scalar is omitted when it equals its default, so a zero seed, an
 * empty string or false arrives as absent and reads back as that same default.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBeginFubenBattle")]
  public class SCBeginFubenBattle : global::ProtoBuf.IExtensible
  {
    public SCBeginFubenBattle() {}
    
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> _drops = new global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> drops
    {
      get { return _drops; }
    }
  
    private string _seed = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    /// <summary>
    /// A long in two's-complement varint form: values up to 127 take one byte, and any negative
    /// seed takes the full ten bytes.
    /// </summary>
    private long _battleRandomSeed = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleRandomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battleRandomSeed
    {
      get { return _battleRandomSeed; }
      set { _battleRandomSeed = value; }
    }
    /// <summary>
    /// Independent of battleRandomSeed; each has its own tag, and neither is derived from the other
    /// here.
    /// </summary>
    private long _displayRandomSeed = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"displayRandomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long displayRandomSeed
    {
      get { return _displayRandomSeed; }
      set { _displayRandomSeed = value; }
    }
    /// <summary>
    /// Initialized to false, which matches its DefaultValue, so only true is ever written to the
    /// stream.
    /// </summary>
    private bool _checkBattle = false;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"checkBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool checkBattle
    {
      get { return _checkBattle; }
      set { _checkBattle = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
