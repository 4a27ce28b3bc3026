/*
 * Carries two ints, heroId and branchStarId, as a protobuf-net message under tags 1 and 2, each
 * written as a varint. Either one is left out of the output when it equals zero, so a reader sees
 * an absent field and a zero the same way.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActiveBranchStar")]
  public class CSActiveBranchStar : global::ProtoBuf.IExtensible
  {
    public CSActiveBranchStar() {}
    
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _branchStarId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"branchStarId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int branchStarId
    {
      get { return _branchStarId; }
      set { _branchStarId = value; }
    }
    /// <summary>
    /// Holds fields that the contract does not map, so an unknown tag that was read in survives a
    /// later write; it is created only on demand through the interface method below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
