/*
 * Combines one 64-bit talismanId, a repeated list of further talisman ids, and an isAutoSpendRuby
 * flag as fields 1 to 3. The list is filled in place, and unknown fields survive through the
 * extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSLevelupTalisman")]
	public class CSLevelupTalisman : IExtensible {
		private long _talismanId = default(long);
		/// <summary>
		/// Optional long with default 0, so a talismanId of 0 is not written. A negative value
		/// takes ten varint bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"talismanId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long talismanId {
			get { return _talismanId; }
			set { _talismanId = value; }
		}
		private readonly List<long> _talismanIds = new List<long>();
		/// <summary>
		/// This field is repeated and not packed, so every id is written under tag 2 on its own.
		/// The backing list is read-only and never null, an empty list writes nothing, and
		/// deserializing adds ids to it.
		/// </summary>
		[ProtoMember(2, Name=@"talismanIds", DataFormat = DataFormat.TwosComplement)]
		public List<long> talismanIds {
			get { return _talismanIds; }
		}
		private bool _isAutoSpendRuby = default(bool);
		/// <summary>
		/// Default false, so only true reaches the wire, encoded as varint 1; a missing field reads
		/// back as false.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"isAutoSpendRuby", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isAutoSpendRuby {
			get { return _isAutoSpendRuby; }
			set { _isAutoSpendRuby = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
