/*
 * CSBloodBattleOneKey carries no declared members, so serializing it yields an empty payload;
 * fields it does not know are captured through the IExtensible hook and round-trip unchanged.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBloodBattleOneKey")]
	public partial class CSBloodBattleOneKey : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
