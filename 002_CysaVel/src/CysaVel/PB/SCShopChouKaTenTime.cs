/*
 * Carries a repeated list of SingleObject entries as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShopChouKaTenTime")]
	public class SCShopChouKaTenTime : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Getter-only and readonly, so protobuf-net appends decoded entries in the order received.
	  /// Each entry is its own tag-10, length-prefixed submessage, and an empty list adds no bytes.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.SingleObject> _singleObjectList = new global::System.Collections.Generic.List<CysaVel.PB.SingleObject>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"singleObjectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.SingleObject> singleObjectList
	  {
	    get { return _singleObjectList; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
