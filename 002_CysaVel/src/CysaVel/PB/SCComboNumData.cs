/*
 * Carries one optional int, comboNum, as field 1.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCComboNumData")]
	public class SCComboNumData : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Varint-encoded: a comboNum of 300 becomes tag 8 followed by bytes 0xAC 0x02. A comboNum of
	  /// zero matches the default and is skipped entirely.
	  /// </summary>
	  private int _comboNum = default(int);
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"comboNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int comboNum
	  {
	    get { return _comboNum; }
	    set { _comboNum = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
