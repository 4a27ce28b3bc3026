/*
 * CSBloodWarSituation declares no fields, so protobuf-net writes nothing for it; its only state is
 * extensionObject, which stores unknown fields so they survive a read-write cycle.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBloodWarSituation")]
	public partial class CSBloodWarSituation : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
