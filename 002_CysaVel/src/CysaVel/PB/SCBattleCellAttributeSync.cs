/*
 * Holds a repeated field 1 of BattleCellAttributeSync entries, serialized by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleCellAttributeSync")]
	public class SCBattleCellAttributeSync : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// The getter returns the single readonly list. When protobuf-net reads into an instance that
	  /// already holds entries, the decoded entries are appended after them, so a reused instance
	  /// keeps earlier entries unless it is cleared.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.BattleCellAttributeSync> _battleCellAttributeSync = new global::System.Collections.Generic.List<CysaVel.PB.BattleCellAttributeSync>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"battleCellAttributeSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.BattleCellAttributeSync> battleCellAttributeSync
	  {
	    get { return _battleCellAttributeSync; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  
	}
}
