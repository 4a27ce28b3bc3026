/*
 * Records one reward: the SelectedItem, a playerName, a vip integer and a price, with the nested
 * item first at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"RewardRecord")]
	public class RewardRecord : IExtensible {
		private SelectedItem _reward = null;
		/// <summary>
		/// Stays null after reading if tag 1 was absent, so code using it has to allow for null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"reward", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SelectedItem reward {
			get { return _reward; }
			set { _reward = value; }
		}
		private string _playerName = "";
		/// <summary>
		/// An empty name equals the default and is skipped.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"playerName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string playerName {
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _vip = default(int);
		/// <summary>
		/// vip and price are independent optional varints, and zero is dropped for both.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"vip", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int vip {
			get { return _vip; }
			set { _vip = value; }
		}
		private int _price = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"price", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int price {
			get { return _price; }
			set { _price = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
