/*
 * Holds one optional varint int, unitID, as field 1, with the same number and encoding as unitID
 * in CSGuideStepChange.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuideUnitDone")]
	public class CSGuideUnitDone : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Zero equals the default and is omitted, so an all-default instance encodes to an empty
	  /// byte sequence.
	  /// </summary>
	  private int _unitID = default(int);
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
	  public int unitID
	  {
	    get { return _unitID; }
	    set { _unitID = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
