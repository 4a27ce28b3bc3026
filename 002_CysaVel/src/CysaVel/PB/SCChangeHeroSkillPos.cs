/*
 * Carries only a repeated InstHeroSkillPos list as field 1, the same element type that
 * CSChangeHeroSkillPos sends in its field 2.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeHeroSkillPos")]
	public class SCChangeHeroSkillPos : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Because the reference is read-only, deserializing into a reused instance appends to the
		/// existing entries rather than replacing them.
		/// </summary>
		private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
		[global::ProtoBuf.ProtoMember(1, Name=@"instHeroSkillPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<InstHeroSkillPos> instHeroSkillPos
		{
			get { return _instHeroSkillPos; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
