/*
 * Protobuf-net contract SCLeaveTeam with two bools, success under tag 1 and kicked under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="SCLeaveTeam")]
	public class SCLeaveTeam : IExtensible {
		/// <summary>
		/// Each flag is written only when true, so success true with kicked false encodes as just
		/// 0x08 0x01, and a message with both flags false is empty.
		/// </summary>
		private bool _success = default(bool);
		[ProtoMember(1, IsRequired=false, Name="success", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool success {
			get { return _success; }
			set { _success = value; }
		}

		private bool _kicked = default(bool);
		[ProtoMember(2, IsRequired=false, Name="kicked", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool kicked {
			get { return _kicked; }
			set { _kicked = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
