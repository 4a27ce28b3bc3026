/*
 * Carries one optional InstShopData as field 1; a null shopData is omitted on write, and after
 * reading a message without it the property stays null, so callers must check it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRefreshShop")]
	public class SCRefreshShop : IExtensible {
		private InstShopData _shopData = null;
		[ProtoMember(1, IsRequired=false, Name=@"shopData", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstShopData shopData {
			get { return _shopData; }
			set { _shopData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
