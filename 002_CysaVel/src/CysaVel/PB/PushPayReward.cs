/*
 * Message combining a string rewardId, an int price and one SelectedItem reward under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"PushPayReward")]
	public class PushPayReward : IExtensible {
		private string _rewardId = "";
		[ProtoMember(1, IsRequired=false, Name=@"rewardId", DataFormat = DataFormat.Default), DefaultValue("")]
		public string rewardId {
			get { return _rewardId; }
			set { _rewardId = value; }
		}
		private int _price = default(int);
		/// <summary>
		/// A price of 0 is omitted and reads back as 0.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"price", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int price {
			get { return _price; }
			set { _price = value; }
		}
		private SelectedItem _reward = null;
		/// <summary>
		/// A single nested item, not a list. A null reward is not written and stays null on the
		/// receiving side.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"reward", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SelectedItem reward {
			get { return _reward; }
			set { _reward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
