/*
 * Describes one item offer as fields 1 to 10: a nested SelectedItem, a money amount, three
 * counters allBuyCount, allCount and personalBuyCount, an endTime and startTime pair, a
 * hasGetJoinReward flag, an index and a type. All fields are optional. Ints and longs are varints
 * that are dropped at 0, and the nested item is dropped when null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ItemDetail")]
	public class ItemDetail : IExtensible {
		/// <summary>
		/// selectedItem starts null and stays null if field 1 is absent, so callers must check it
		/// before reading its members.
		/// </summary>
		private SelectedItem _selectedItem = null;
		[ProtoMember(1, IsRequired=false, Name=@"selectedItem", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SelectedItem selectedItem {
			get { return _selectedItem; }
			set { _selectedItem = value; }
		}
		private int _money = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"money", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int money {
			get { return _money; }
			set { _money = value; }
		}
		/// <summary>
		/// allBuyCount, allCount and personalBuyCount are separate ints; this class keeps no
		/// relation among them, such as one staying below another.
		/// </summary>
		private int _allBuyCount = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"allBuyCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int allBuyCount {
			get { return _allBuyCount; }
			set { _allBuyCount = value; }
		}
		private int _allCount = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"allCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int allCount {
			get { return _allCount; }
			set { _allCount = value; }
		}
		private int _personalBuyCount = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"personalBuyCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int personalBuyCount {
			get { return _personalBuyCount; }
			set { _personalBuyCount = value; }
		}
		/// <summary>
		/// endTime carries tag 6 and startTime tag 7. The wire uses these numbers, so reordering
		/// the declarations is harmless, while exchanging the numbers would make each side read the
		/// other's value.
		/// </summary>
		private long _endTime = default(long);
		[ProtoMember(6, IsRequired=false, Name=@"endTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long endTime {
			get { return _endTime; }
			set { _endTime = value; }
		}
		private long _startTime = default(long);
		[ProtoMember(7, IsRequired=false, Name=@"startTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long startTime {
			get { return _startTime; }
			set { _startTime = value; }
		}
		private int _hasGetJoinReward = default(int);
		[ProtoMember(8, IsRequired=false, Name=@"hasGetJoinReward", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int hasGetJoinReward {
			get { return _hasGetJoinReward; }
			set { _hasGetJoinReward = value; }
		}
		private int _index = default(int);
		[ProtoMember(9, IsRequired=false, Name=@"index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int index {
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// type at tag 10 still fits a one-byte key, 0x50, because keys stay single-byte up to tag
		/// 15.
		/// </summary>
		private int _type = default(int);
		[ProtoMember(10, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type {
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
