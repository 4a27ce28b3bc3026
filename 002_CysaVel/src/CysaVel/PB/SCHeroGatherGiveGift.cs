/*
 * Wraps one optional InstPlayerHero message as protobuf-net field 1. Unknown fields are preserved
 * through the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCHeroGatherGiveGift")]
	public class SCHeroGatherGiveGift : IExtensible {
		private InstPlayerHero _instHero = null;
		/// <summary>
		/// The default is null, so the field is skipped when unset. Readers get null when the
		/// sender omitted it.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"instHero", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstPlayerHero instHero {
			get { return _instHero; }
			set { _instHero = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
