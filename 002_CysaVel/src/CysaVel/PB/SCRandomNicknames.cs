/*
 * Carries a repeated list of strings as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRandomNicknames")]
	public class SCRandomNicknames : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Each string is a separate field-1 entry with tag byte 10 and its own length. Order is
	  /// preserved and duplicate nicknames are kept. An empty string entry is still written, as the
	  /// tag and a length of 0.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<string> _nicknames = new global::System.Collections.Generic.List<string>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"nicknames", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public global::System.Collections.Generic.List<string> nicknames
	  {
	    get { return _nicknames; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
