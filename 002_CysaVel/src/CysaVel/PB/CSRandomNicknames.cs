/*
 * Wraps a single optional int, heroId, as field number 1.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRandomNicknames")]
	public class CSRandomNicknames : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Written as a varint after tag byte 8. A heroId of 0 equals the declared default and is
	  /// omitted; the reader then keeps this initializer's 0.
	  /// </summary>
	  private int _heroId = default(int);
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int heroId
	  {
	    get { return _heroId; }
	    set { _heroId = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
