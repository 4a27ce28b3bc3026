/*
 * Wraps a single InstHeroSkillPoint as nested protobuf-net message field 1.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBuyHeroSkillPoint")]
	public class SCBuyHeroSkillPoint : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The reference starts null, and null equals the declared default, so an unset skillPoint
		/// writes nothing and decodes back as null; readers must check for null before use.
		/// </summary>
		private InstHeroSkillPoint _skillPoint;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(InstHeroSkillPoint))]
		public InstHeroSkillPoint skillPoint
		{
			get { return _skillPoint; }
			set { _skillPoint = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
