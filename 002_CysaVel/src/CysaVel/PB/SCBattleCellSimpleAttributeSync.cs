/*
 * Holds a repeated field 1 of BattleCellSimpleAttributeSync entries. It has the same shape as
 * SCBattleCellAttributeSync but a different element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleCellSimpleAttributeSync")]
	public class SCBattleCellSimpleAttributeSync : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Each entry is written with tag byte 10 and its own length prefix. An empty list therefore
	  /// encodes as nothing, and a reader cannot tell it apart from a missing field.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.BattleCellSimpleAttributeSync> _battleCellSimpleAttributeSync = new global::System.Collections.Generic.List<CysaVel.PB.BattleCellSimpleAttributeSync>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"battleCellSimpleAttributeSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.BattleCellSimpleAttributeSync> battleCellSimpleAttributeSync
	  {
	    get { return _battleCellSimpleAttributeSync; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
