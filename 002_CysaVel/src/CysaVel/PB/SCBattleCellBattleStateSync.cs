/*
 * Carries one optional bool, InBattling, as field 1.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleCellBattleStateSync")]
	public class SCBattleCellBattleStateSync : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Only true is written, as tag byte 8 followed by 1. False is the default and is dropped, so
	  /// an instance holding false serializes to zero bytes.
	  /// </summary>
	  private bool _InBattling = default(bool);
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"InBattling", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
	  public bool InBattling
	  {
	    get { return _InBattling; }
	    set { _InBattling = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
