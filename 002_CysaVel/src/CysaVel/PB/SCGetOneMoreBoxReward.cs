/*
 * Returns a list of SingleObject records under tag 1 of a protobuf-net message, and nothing else.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetOneMoreBoxReward")]
  public class SCGetOneMoreBoxReward : global::ProtoBuf.IExtensible
  {
    public SCGetOneMoreBoxReward() {}
    
    /// <summary>
    /// Get-only, so code that fills a reply adds to this list; merging a second stream into the
    /// same instance appends to it rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _displayGotItem = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"displayGotItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> displayGotItem
    {
      get { return _displayGotItem; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
