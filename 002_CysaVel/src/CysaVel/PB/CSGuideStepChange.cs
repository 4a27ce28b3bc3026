/*
 * Holds two optional ints, unitID as field 1 and stepID as field 2. Both are varint-encoded and
 * are left out when zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuideStepChange")]
	public class CSGuideStepChange : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// TwosComplement writes the int as a plain varint. A value of 5 takes one byte after tag 8.
	  /// A negative value such as -1 is sign-extended and takes ten bytes.
	  /// </summary>
	  private int _unitID = default(int);
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int unitID
	  {
	    get { return _unitID; }
	    set { _unitID = value; }
	  }
	  /// <summary>
	  /// A stepID of 0 is never written (its tag would be 16), so a receiver cannot tell an
	  /// explicit 0 from an absent field.
	  /// </summary>
	  private int _stepID = default(int);
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stepID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int stepID
	  {
	    get { return _stepID; }
	    set { _stepID = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
