/*
 * SCBloodBattleBuyTimes defines no fields and therefore serializes to an empty payload; its
 * extension store captures any undeclared fields so a read-then-write keeps them intact.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBloodBattleBuyTimes")]
	public partial class SCBloodBattleBuyTimes : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
