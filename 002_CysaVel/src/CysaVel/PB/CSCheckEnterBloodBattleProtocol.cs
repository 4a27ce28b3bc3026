/*
 * CSCheckEnterBloodBattle is an empty protobuf-net contract: its encoding has zero length, and any
 * unrecognised fields read into it are parked in extensionObject and re-emitted on write.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCheckEnterBloodBattle")]
	public partial class CSCheckEnterBloodBattle : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
