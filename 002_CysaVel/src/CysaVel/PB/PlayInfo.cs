/*
 * Declares four protobuf-net message contracts. Two carry an openTime string under tag 1 and a
 * list of SelectedItem rewards under tag 2, and the other two have no fields of their own. Every
 * class implements IExtensible, so tags it does not recognise while reading are held in its
 * extension object rather than dropped.
 */
namespace CysaVel.PB
{
  /// <summary>
  /// With no declared members, an instance serializes to an empty message; only data already held
  /// in the extension object is written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayMethodWorldBOSSInfo")]
  public class PlayMethodWorldBOSSInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds unrecognised fields. It stays null until protobuf-net asks for it with createIfMissing
    /// set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    
    /// <summary>
    /// Passes the field by ref so Extensible.GetExtensionObject can create and store the extension
    /// object on first use, then return that same object on later calls.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayMethodDragonTreasureInfo")]
  public class PlayMethodDragonTreasureInfo : global::ProtoBuf.IExtensible
  {
    public PlayMethodDragonTreasureInfo() {}
    
    /// <summary>
    /// Starts as an empty string, which equals the DefaultValue of "". An unset openTime is
    /// therefore left off the wire, and a reader that never sees tag 1 keeps the empty string.
    /// </summary>
    private string _openTime = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    /// <summary>
    /// Readonly and created with the instance, so rewards is never null. Deserialization adds items
    /// to this list rather than replacing it, so merging a second message into the same object
    /// appends its rewards after the ones already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SelectedItem> _rewards = new global::System.Collections.Generic.List<SelectedItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SelectedItem> rewards
    {
      get { return _rewards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same tags and types as PlayMethodDragonTreasureInfo, so bytes written from one can be
  /// read as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayMethodKuafuBattleInfo")]
  public class PlayMethodKuafuBattleInfo : global::ProtoBuf.IExtensible
  {
    public PlayMethodKuafuBattleInfo() {}
    
    private string _openTime = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    /// <summary>
    /// Each SelectedItem in the list is written as its own tag-2 record, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SelectedItem> _rewards = new global::System.Collections.Generic.List<SelectedItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SelectedItem> rewards
    {
      get { return _rewards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Like PlayMethodWorldBOSSInfo, it has no fields, so its wire form is empty apart from any
  /// extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"playMethodBiographyInfo")]
  public class playMethodBiographyInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
