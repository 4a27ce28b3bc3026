/*
 * Pairs an int hero id with an embedded InstHeroHelpFightLevelInfo message; both are optional on
 * the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCXilianHeroHelpFightStar")]
	public class SCXilianHeroHelpFightStar : IExtensible {
		/// <summary>
		/// A hero id of 0 is the default and is left off the wire, so it cannot be told apart from
		/// an unset id.
		/// </summary>
		private int _heroId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"heroId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int heroId {
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// Null until tag 2 is read; while null nothing is written for it, so receivers see it as
		/// absent rather than empty.
		/// </summary>
		private InstHeroHelpFightLevelInfo _herohelpFight = null;
		[ProtoMember(2, IsRequired=false, Name=@"herohelpFight", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstHeroHelpFightLevelInfo herohelpFight {
			get { return _herohelpFight; }
			set { _herohelpFight = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
