/*
 * Holds a playerId, heroId, nickname and level as a message of optional fields with tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"PreEnterPlayerInfo")]
	public class PreEnterPlayerInfo : IExtensible {
		private long _playerId = default(long);
		/// <summary>
		/// playerId is 64-bit while heroId and level are 32-bit. All three are plain varints, so
		/// any negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _heroId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"heroId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int heroId {
			get { return _heroId; }
			set { _heroId = value; }
		}
		private string _nickname = "";
		/// <summary>
		/// The nickname defaults to the empty string, which is never sent. Text is encoded as UTF-8
		/// behind a length prefix.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"nickname", DataFormat = DataFormat.Default), DefaultValue("")]
		public string nickname {
			get { return _nickname; }
			set { _nickname = value; }
		}
		private int _level = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
