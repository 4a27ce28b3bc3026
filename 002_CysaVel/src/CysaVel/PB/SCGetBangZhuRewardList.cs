/*
 * Protobuf-net message with a repeated list of SelectedItem rewards at tag 1, an isCanGet flag at
 * tag 2 and an int type at tag 3. The flag and the type are separate optional scalars and are not
 * checked against the list contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetBangZhuRewardList")]
	public class SCGetBangZhuRewardList : IExtensible {
		/// <summary>
		/// Never null because it is readonly and initialized here; protobuf-net adds decoded
		/// entries to this same instance.
		/// </summary>
		private readonly List<SelectedItem> _rewards = new List<SelectedItem>();
		[ProtoMember(1, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<SelectedItem> rewards {
			get { return _rewards; }
		}
		private bool _isCanGet = default(bool);
		/// <summary>
		/// False is the DefaultValue, so it is not written, and a missing tag 2 reads as false.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"isCanGet", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isCanGet {
			get { return _isCanGet; }
			set { _isCanGet = value; }
		}
		private int _type = default(int);
		/// <summary>
		/// TwosComplement varint; 0 is omitted on write and also comes back as 0 when the field is
		/// absent.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type {
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
