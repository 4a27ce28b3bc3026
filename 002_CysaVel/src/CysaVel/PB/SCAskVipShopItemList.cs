/*
 * Wraps a single InstVipShopData sub-message at tag 1, which is left null after reading when
 * absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCAskVipShopItemList")]
	public class SCAskVipShopItemList : IExtensible {
		private InstVipShopData _vipShopData = null;
		/// <summary>
		/// Written as a length-delimited block, so a non-null but empty object still writes its tag
		/// with a length of 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"vipShopData", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstVipShopData vipShopData {
			get { return _vipShopData; }
			set { _vipShopData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
