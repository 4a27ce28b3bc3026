/*
 * Carries a repeated list of SelectedItem entries as field 1. Each element is written as its own
 * length-delimited submessage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSellGoods")]
	public class CSSellGoods : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// The list is getter-only and readonly, so callers fill it with Add instead of assigning a
	  /// new list. The same reference lasts for the object's whole life.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<SelectedItem> _toSell = new global::System.Collections.Generic.List<SelectedItem>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"toSell", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<SelectedItem> toSell
	  {
	    get { return _toSell; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
