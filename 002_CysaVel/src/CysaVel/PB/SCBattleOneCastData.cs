/*
 * Has the same contract shape as CSBattleOnceCastData: field 1 is a repeated list of
 * BattleOneCastData. Bytes written from one class therefore decode into the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleOneCastData")]
    public class SCBattleOneCastData : global::ProtoBuf.IExtensible
    {
	  /// <summary>
	  /// Readonly and getter-only; protobuf-net appends decoded entries to this instance instead of
	  /// replacing it.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.BattleOneCastData> _battleOneCastDatas = new global::System.Collections.Generic.List<CysaVel.PB.BattleOneCastData>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"battleOneCastDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.BattleOneCastData> battleOneCastDatas
	  {
	    get { return _battleOneCastDatas; }
	  }
	  /// <summary>
	  /// Created lazily by Extensible.GetExtensionObject through the ref; while no unknown field
	  /// has arrived it stays null.
	  /// </summary>
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
