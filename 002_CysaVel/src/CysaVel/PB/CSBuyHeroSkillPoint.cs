/*
 * Declares a protobuf-net message with no fields, so it encodes to an empty payload unless unknown
 * fields kept in its extension store are written back out.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBuyHeroSkillPoint")]
	public class CSBuyHeroSkillPoint : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
