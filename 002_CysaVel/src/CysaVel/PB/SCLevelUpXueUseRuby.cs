/*
 * Same layout as the goods variant: a single optional InstXueInfo under field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCLevelUpXueUseRuby")]
	public class SCLevelUpXueUseRuby : IExtensible {
		private InstXueInfo _xueInfo = null;
		/// <summary>
		/// Field 1 is skipped when null, and an absent field leaves it null after reading.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"xueInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstXueInfo xueInfo {
			get { return _xueInfo; }
			set { _xueInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
