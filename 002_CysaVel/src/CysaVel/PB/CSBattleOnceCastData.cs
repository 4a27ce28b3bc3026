/*
 * Declares a protobuf-net contract whose only field is a repeated list of BattleOneCastData
 * entries at field number 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleOnceCastData")]
	public class CSBattleOnceCastData : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// The list is readonly and has only a getter, so protobuf-net adds decoded entries to this
	  /// same instance. Reading into an object that already holds entries appends to them. An empty
	  /// list writes no bytes.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.BattleOneCastData> _battleOneCastDatas = new global::System.Collections.Generic.List<CysaVel.PB.BattleOneCastData>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"battleOneCastDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.BattleOneCastData> battleOneCastDatas
	  {
	    get { return _battleOneCastDatas; }
	  }
	  /// <summary>
	  /// Stays null until protobuf-net meets an unknown field while reading, or a caller passes
	  /// createIfMissing as true.
	  /// </summary>
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
