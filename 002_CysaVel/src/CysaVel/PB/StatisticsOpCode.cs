/*
 * Holds two string fields, cs under tag 1 and sc under tag 2, and is carried as list items by
 * StatisticsCycleInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"StatisticsOpCode")]
	public class StatisticsOpCode : IExtensible {
		/// <summary>
		/// Strings are written as UTF-8 with a length prefix; a null assigned here is skipped on
		/// write.
		/// </summary>
		private string _cs = "";
		[ProtoMember(1, IsRequired=false, Name=@"cs", DataFormat = DataFormat.Default), DefaultValue("")]
		public string cs {
			get { return _cs; }
			set { _cs = value; }
		}
		private string _sc = "";
		[ProtoMember(2, IsRequired=false, Name=@"sc", DataFormat = DataFormat.Default), DefaultValue("")]
		public string sc {
			get { return _sc; }
			set { _sc = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
