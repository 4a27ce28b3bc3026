/*
 * Returns one optional nested SingleObject as field 1 and an optional int, leftMustCounts, as
 * field 2.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShopChouKaOneTime")]
	public class SCShopChouKaOneTime : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Null by default and skipped when null, so a reader that gets no field 1 must handle a null
	  /// singleObject. When present, it is written as a length-delimited submessage under tag byte
	  /// 10.
	  /// </summary>
	  private CysaVel.PB.SingleObject _singleObject = null;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.SingleObject singleObject
	  {
	    get { return _singleObject; }
	    set { _singleObject = value; }
	  }
	  /// <summary>
	  /// Varint after tag byte 16; zero is omitted and reads back as 0.
	  /// </summary>
	  private int _leftMustCounts = default(int);
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftMustCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int leftMustCounts
	  {
	    get { return _leftMustCounts; }
	    set { _leftMustCounts = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
