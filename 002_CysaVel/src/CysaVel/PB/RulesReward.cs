/*
 * A protobuf-net contract for a rank range with a repeated SingleObject reward list. The two rank
 * ints go out as varints at tags 1 and 2 and are skipped when 0. The rewards list is get-only and
 * filled by appending.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"RulesReward")]
  [global::System.Serializable]
  public class RulesReward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// beforeRank and afterRank are independent, and nothing requires beforeRank to be at most
    /// afterRank. For example, values of 5 and 1 round-trip unchanged.
    /// </summary>
    private int _beforeRank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"beforeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beforeRank
    {
      get { return _beforeRank; }
      set { _beforeRank = value; }
    }

    private int _afterRank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"afterRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int afterRank
    {
      get { return _afterRank; }
      set { _afterRank = value; }
    }

    /// <summary>
    /// Rewards keep payload order. Deserializing into an instance that already holds rewards adds
    /// to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.SingleObject> _rewards = new global::System.Collections.Generic.List<CysaVel.PB.SingleObject>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.SingleObject> rewards
    {
      get { return _rewards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
