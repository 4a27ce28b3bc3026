/*
 * Holds one InstTongXuanInfo as optional field 1. When tongXuanInfo is null it is not encoded, and
 * a payload without it leaves the property null; unknown fields are kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCTongxuanUpLevel")]
	public class SCTongxuanUpLevel : IExtensible {
		private InstTongXuanInfo _tongXuanInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"tongXuanInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstTongXuanInfo tongXuanInfo {
			get { return _tongXuanInfo; }
			set { _tongXuanInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
