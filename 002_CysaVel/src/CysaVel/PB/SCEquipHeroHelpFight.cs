/*
 * Protobuf-net message with one optional nested InstHeroHelpFightInfo at tag 1, plus an extension
 * store for unrecognized fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCEquipHeroHelpFight")]
	public class SCEquipHeroHelpFight : IExtensible {
		private InstHeroHelpFightInfo _hero = null;
		/// <summary>
		/// Null is the default and is not serialized, so hero is null after decoding whenever tag 1
		/// was not in the input.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"hero", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstHeroHelpFightInfo hero {
			get { return _hero; }
			set { _hero = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
