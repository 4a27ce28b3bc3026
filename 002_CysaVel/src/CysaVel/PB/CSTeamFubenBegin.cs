/*
 * Protobuf-net contracts CSTeamFubenBegin, which holds a long teamId under tag 1, and
 * SCTeamFubenBegin, which holds one nested TeamFubenInfo message under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSTeamFubenBegin")]
	public class CSTeamFubenBegin : IExtensible {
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
	
	[Serializable, ProtoContract(Name="SCTeamFubenBegin")]
	public class SCTeamFubenBegin : IExtensible {
		/// <summary>
		/// Null by default and not written while null. When set, the nested message is encoded as a
		/// length-delimited field with key 0x0A, and a reader that finds no tag 1 leaves it null.
		/// </summary>
		private TeamFubenInfo _teamFubenInfo = null;
		[ProtoMember(1, IsRequired=false, Name="teamFubenInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public TeamFubenInfo teamFubenInfo {
			get { return _teamFubenInfo; }
			set { _teamFubenInfo = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
