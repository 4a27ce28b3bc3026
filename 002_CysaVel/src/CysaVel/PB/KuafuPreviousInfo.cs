/*
 * A protobuf-net contract pairing an int index with a nested PlayerSimpleInfo champion. An index
 * of 0 is not written, and the champion stays null when tag 2 is absent.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"KuafuPreviousInfo")]
  [global::System.Serializable]
  public class KuafuPreviousInfo : global::ProtoBuf.IExtensible
  {
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }

    /// <summary>
    /// Null by default. A null champion produces no bytes, so readers must check it before use.
    /// </summary>
    private  CysaVel.PB.PlayerSimpleInfo _championInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"championInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public  CysaVel.PB.PlayerSimpleInfo championInfo
    {
      get { return _championInfo; }
      set { _championInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
