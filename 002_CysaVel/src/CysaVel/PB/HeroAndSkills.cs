/*
 * Bundles one InstPlayerHero message (field 1) with two repeated lists: heroSkills of
 * InstHeroSkill and heroSkillPos of InstHeroSkillPos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"HeroAndSkills")]
	public class HeroAndSkills : IExtensible {
		/// <summary>
		/// The hero is null by default and stays null when field 1 is absent.
		/// </summary>
		private InstPlayerHero _instPlayerHeros = null;
		[ProtoMember(1, IsRequired=false, Name=@"instPlayerHeros", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstPlayerHero instPlayerHeros {
			get { return _instPlayerHeros; }
			set { _instPlayerHeros = value; }
		}
		/// <summary>
		/// The two lists are independent; nothing here ties the length or order of heroSkills to
		/// heroSkillPos. Each list is non-null because it is created with the object.
		/// </summary>
		private readonly List<InstHeroSkill> _heroSkills = new List<InstHeroSkill>();
		[ProtoMember(2, Name=@"heroSkills", DataFormat = DataFormat.Default)]
		public List<InstHeroSkill> heroSkills {
			get { return _heroSkills; }
		}
		private readonly List<InstHeroSkillPos> _heroSkillPos = new List<InstHeroSkillPos>();
		[ProtoMember(3, Name=@"heroSkillPos", DataFormat = DataFormat.Default)]
		public List<InstHeroSkillPos> heroSkillPos {
			get { return _heroSkillPos; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
