/*
 * Carries an optional nickname string as field 1 and an optional useGoods flag as field 2.
 * protobuf-net leaves either field out of the output while it still equals its declared default.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeNickname")]
	public class CSChangeNickname : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Starts as string.Empty, which equals the DefaultValue of "". An untouched nickname is
	  /// therefore not written, and a reader that gets no field 1 keeps the empty initial value.
	  /// When written, the field starts with tag byte 10, which is (1 &lt;&lt; 3) | 2 for a
	  /// length-delimited field.
	  /// </summary>
	  private string _nickname = string.Empty;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute("")]
	  public string nickname
	  {
	    get { return _nickname; }
	    set { _nickname = value; }
	  }
	  /// <summary>
	  /// Only true reaches the wire, as tag byte 16 followed by 1; false matches the default and is
	  /// skipped.
	  /// </summary>
	  private bool _useGoods = default(bool);
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"useGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
	  public bool useGoods
	  {
	    get { return _useGoods; }
	    set { _useGoods = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
