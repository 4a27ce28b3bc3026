/*
 * Carries a repeated list of SingleObject entries as field 1, the same element type
 * SCShopChouKaTenTime uses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUseRandomBox")]
	public class SCUseRandomBox : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// The list has no setter; decoded items are appended to this instance in wire order. An
	  /// empty list produces no bytes and reads back as an empty list.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.SingleObject> _gotItems = new global::System.Collections.Generic.List<CysaVel.PB.SingleObject>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"gotItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.SingleObject> gotItems
	  {
	    get { return _gotItems; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
