/*
 * Protobuf-net contract SCTeamInvitation wrapping one nested TeamInvitation message under tag 1.
 * The message is null by default, is not written while null, and stays null after decoding bytes
 * that lack tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="SCTeamInvitation")]
	public class SCTeamInvitation : IExtensible {
		private TeamInvitation _invitation = null;
		[ProtoMember(1, IsRequired=false, Name="invitation", DataFormat = DataFormat.Default), DefaultValue(null)]
		public TeamInvitation invitation {
			get { return _invitation; }
			set { _invitation = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
