/*
 * Returns one InstPlayerHero object, nested under tag 1 of a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActiveBranchStar")]
  public class SCActiveBranchStar : global::ProtoBuf.IExtensible
  {
    public SCActiveBranchStar() {}
    
    /// <summary>
    /// Null unless it is set or decoded. When it is null nothing is written, so a reader cannot
    /// tell an omitted hero from a null one and must check before use.
    /// </summary>
    private InstPlayerHero _instPlayerHero = default(InstPlayerHero);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayerHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public InstPlayerHero instPlayerHero
    {
      get { return _instPlayerHero; }
      set { _instPlayerHero = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
