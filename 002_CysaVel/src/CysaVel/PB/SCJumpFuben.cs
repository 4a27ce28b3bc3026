/*
 * Combines a repeated list of JumpFubenResult entries, an optional InstPlayerFuben, and two
 * numeric MysteryShop fields in one protobuf-net contract. Every non-list field is optional and is
 * omitted when it holds its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCJumpFuben")]
	public class SCJumpFuben : IExtensible {
		/// <summary>
		/// Field 1 is filled in place on deserialization, and an empty list produces no bytes.
		/// </summary>
		private readonly List<JumpFubenResult> _jumpResult = new List<JumpFubenResult>();
		[ProtoMember(1, Name=@"jumpResult", DataFormat = DataFormat.Default)]
		public List<JumpFubenResult> jumpResult {
			get { return _jumpResult; }
		}
		private InstPlayerFuben _instPlayerFuben = null;
		/// <summary>
		/// Null after reading if field 2 was absent.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"instPlayerFuben", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstPlayerFuben instPlayerFuben {
			get { return _instPlayerFuben; }
			set { _instPlayerFuben = value; }
		}
		private long _MysteryShopEndTime = default(long);
		/// <summary>
		/// A long encoded as a plain varint. Zero is both the default and the value seen when the
		/// field is missing, so the two cannot be told apart.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"MysteryShopEndTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long MysteryShopEndTime {
			get { return _MysteryShopEndTime; }
			set { _MysteryShopEndTime = value; }
		}
		private int _MysteryShopStatus = default(int);
		/// <summary>
		/// Follows the same omission rule, so a status of 0 is never written.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"MysteryShopStatus", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int MysteryShopStatus {
			get { return _MysteryShopStatus; }
			set { _MysteryShopStatus = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
