/*
 * Reports a bool isSuccess as field 1 and a string failCause as field 2, each optional and omitted
 * at its default.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUseCDKey")]
	public class SCUseCDKey : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Only true is written, as tag 8 then 1. A missing field and an explicit false decode the
	  /// same way.
	  /// </summary>
	  private bool _isSuccess = default(bool);
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
	  public bool isSuccess
	  {
	    get { return _isSuccess; }
	    set { _isSuccess = value; }
	  }
	  /// <summary>
	  /// Empty by default and then left out. When set, it is written under tag byte 18 with a
	  /// length prefix.
	  /// </summary>
	  private string _failCause = string.Empty;
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failCause", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute("")]
	  public string failCause
	  {
	    get { return _failCause; }
	    set { _failCause = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
