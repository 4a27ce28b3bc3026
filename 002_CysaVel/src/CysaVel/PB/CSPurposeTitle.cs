/*
 * Defines a request with two optional integers and a reply with no declared fields. Both are
 * protobuf-net contracts that keep unrecognized tags in a lazy extension object.
 */
using System;
using ProtoBuf;
namespace CysaVel.PB{
	[ProtoContract(Name="CSPurposeTitle")]
	[Serializable]
	public class CSPurposeTitle : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// Both integers default to zero and are omitted at zero. A negative value is written as
		  /// a ten-byte varint.
		  /// </summary>
		  private int _purpose;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(1, IsRequired = false, Name="purpose", DataFormat = DataFormat.TwosComplement)]
		  public int purpose
		  {
		    get { return _purpose; }
		    set { _purpose = value; }
		  }
		  private int _titleId;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(2, IsRequired = false, Name="titleId", DataFormat = DataFormat.TwosComplement)]
		  public int titleId
		  {
		    get { return _titleId; }
		    set { _titleId = value; }
		  }
	}
	
	/// <summary>
	/// Serializes to no bytes unless its extension object holds unknown fields.
	/// </summary>
	[ProtoContract(Name="SCPurposeTitle")]
	[Serializable]
	public class SCPurposeTitle : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
}
