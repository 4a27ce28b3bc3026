/*
 * Holds three optional fields: a cdkey string (field 1), an int platform (field 2) and a channel
 * string (field 3). Each is omitted from the output while it equals its default.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUseCDKey")]
	public class CSUseCDKey : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// The default is the empty string, so an empty cdkey produces no field 1 at all.
	  /// </summary>
	  private string _cdkey = string.Empty;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cdkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute("")]
	  public string cdkey
	  {
	    get { return _cdkey; }
	    set { _cdkey = value; }
	  }
	  /// <summary>
	  /// Written as a varint after tag byte 16; a platform of 0 is not sent and decodes back to 0
	  /// from this initializer.
	  /// </summary>
	  private int _platform = default(int);
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int platform
	  {
	    get { return _platform; }
	    set { _platform = value; }
	  }
	  /// <summary>
	  /// Tag byte 26 marks field 3 as length-delimited; the string follows as its UTF-8 bytes after
	  /// a varint length.
	  /// </summary>
	  private string _channel = string.Empty;
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute("")]
	  public string channel
	  {
	    get { return _channel; }
	    set { _channel = value; }
	  }
	  /// <summary>
	  /// Holds fields this contract does not declare, so re-serializing an instance that was read
	  /// in writes them back out.
	  /// </summary>
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
