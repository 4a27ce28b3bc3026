/*
 * Protobuf-net contracts CSRefuseInvitation, which holds a long teamId under tag 1, and
 * SCInvitationRefused, which holds a string refuserName under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSRefuseInvitation")]
	public class CSRefuseInvitation : IExtensible {
		private long _teamId = default(long);
		[ProtoMember(1, IsRequired=false, Name="teamId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long teamId {
			get { return _teamId; }
			set { _teamId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCInvitationRefused")]
	public class SCInvitationRefused : IExtensible {
		/// <summary>
		/// The field starts as the empty string, which matches DefaultValue and is not written. A
		/// non-empty name goes out as key 0x0A, a length varint and its UTF-8 bytes, so "ab"
		/// becomes 0x0A 0x02 0x61 0x62.
		/// </summary>
		private string _refuserName = string.Empty;
		[ProtoMember(1, IsRequired=false, Name="refuserName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string refuserName {
			get { return _refuserName; }
			set { _refuserName = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
