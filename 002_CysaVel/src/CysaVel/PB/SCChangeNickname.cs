/*
 * Holds a single optional nickname string at field 1, with the same number and type as field 1 of
 * CSChangeNickname.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeNickname")]
	public class SCChangeNickname : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Starts empty, equal to its default. A blank nickname is therefore not written, and a
	  /// missing field decodes as empty.
	  /// </summary>
	  private string _nickname = string.Empty;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute("")]
	  public string nickname
	  {
	    get { return _nickname; }
	    set { _nickname = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
