/*
 * Combines a repeated InstHeroSkill list, an InstHeroSkillPoint, a repeated InstHeroSkillPos list
 * and a bool skillPosChange as protobuf-net fields 1 to 4.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCHeroSkillUpLevel")]
	public class SCHeroSkillUpLevel : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both lists are get-only and created up front, so they are never null; decoding into a
		/// reused object adds to what they already hold.
		/// </summary>
		private readonly List<InstHeroSkill> _instHeroSkill = new List<InstHeroSkill>();
		[global::ProtoBuf.ProtoMember(1, Name=@"instHeroSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<InstHeroSkill> instHeroSkill
		{
			get { return _instHeroSkill; }
		}
  
		private InstHeroSkillPoint _skillPoint;
		/// <summary>
		/// Unlike the lists, skillPoint may be null after decoding when field 2 is absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(InstHeroSkillPoint))]
		public InstHeroSkillPoint skillPoint
		{
			get { return _skillPoint; }
			set { _skillPoint = value; }
		}
		private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
		[global::ProtoBuf.ProtoMember(3, Name=@"instHeroSkillPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<InstHeroSkillPos> instHeroSkillPos
		{
			get { return _instHeroSkillPos; }
		}
  
		private bool _skillPosChange;
		/// <summary>
		/// The bool is a varint of 0 or 1; false equals the default and is not written, so false
		/// and absent read alike.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillPosChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool skillPosChange
		{
			get { return _skillPosChange; }
			set { _skillPosChange = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
