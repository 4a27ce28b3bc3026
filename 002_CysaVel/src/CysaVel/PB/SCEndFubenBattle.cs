/*
 * Groups repeated FubenDropInfo and HeroAndSkills records, a win flag, an optional InstPlayerFuben
 * object, an int MysteryShopStatus, a long MysteryShopEndTime and an int reDisplayState into a
 * protobuf-net message. The lists are never null and fill in stream order on read. Scalar fields
 * at their defaults and a null InstPlayerFuben are left out of the output.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEndFubenBattle")]
  public class SCEndFubenBattle : global::ProtoBuf.IExtensible
  {
    public SCEndFubenBattle() {}
    
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> _drops = new global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> drops
    {
      get { return _drops; }
    }
  
    /// <summary>
    /// Each HeroAndSkills element is written as its own length-prefixed tag-2 entry; an empty list
    /// emits nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.HeroAndSkills> _heroAndSkills = new global::System.Collections.Generic.List<global::CysaVel.PB.HeroAndSkills>();
    [global::ProtoBuf.ProtoMember(2, Name=@"heroAndSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.HeroAndSkills> heroAndSkills
    {
      get { return _heroAndSkills; }
    }
  
    private bool _isWin = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    /// <summary>
    /// The property has the same name as its type, which C# permits; the wire name keeps the
    /// capital I, and the value stays null when tag 4 is absent.
    /// </summary>
    private InstPlayerFuben _InstPlayerFuben = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"InstPlayerFuben", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public InstPlayerFuben InstPlayerFuben
    {
      get { return _InstPlayerFuben; }
      set { _InstPlayerFuben = value; }
    }
    private int _MysteryShopStatus = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"MysteryShopStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MysteryShopStatus
    {
      get { return _MysteryShopStatus; }
      set { _MysteryShopStatus = value; }
    }
    /// <summary>
    /// A long stored as a signed varint. Zero, its default, is not written, so the reader cannot
    /// tell an absent end time from a zero one.
    /// </summary>
    private long _MysteryShopEndTime = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MysteryShopEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long MysteryShopEndTime
    {
      get { return _MysteryShopEndTime; }
      set { _MysteryShopEndTime = value; }
    }
    /// <summary>
    /// An int whose meaning is not fixed in this class; values pass through as read, and zero is
    /// omitted.
    /// </summary>
    private int _reDisplayState = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reDisplayState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reDisplayState
    {
      get { return _reDisplayState; }
      set { _reDisplayState = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
