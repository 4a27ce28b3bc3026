/*
 * Sends a repeated list of SelectedItem entries as field 1, the same element type and field number
 * that CSSellGoods uses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUseRandomBox")]
	public class CSUseRandomBox : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// The list has no setter and is filled in place. An empty list adds no bytes, and each
	  /// element is framed by its own tag and length.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<CysaVel.PB.SelectedItem> _toUse = new global::System.Collections.Generic.List<CysaVel.PB.SelectedItem>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"toUse", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<CysaVel.PB.SelectedItem> toUse
	  {
	    get { return _toUse; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
