/*
 * Pairs an integer heroId, field 1, with a repeated list of InstHeroSkillPos entries, field 2, in
 * one protobuf-net message.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeHeroSkillPos")]
	public class CSChangeHeroSkillPos : global::ProtoBuf.IExtensible
	{
		private int _heroId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// The list is created once and has no setter, so callers fill it in place and protobuf-net
		/// adds decoded entries to it; an empty list writes no field 2 at all, and each entry goes
		/// out as its own length-prefixed field 2 record.
		/// </summary>
		private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
		[global::ProtoBuf.ProtoMember(2, Name=@"instHeroSkillPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<InstHeroSkillPos> instHeroSkillPos
		{
			get { return _instHeroSkillPos; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
